/*
 * Holds one open or visit report for a sent message. It ties a recipient email, the message
 * ContentId and the SmtpId to the client IP, URL and visit times. Every field is plain storage
 * behind a get/set property with no checks, so ids start at zero and strings start null.
 */
namespace SEO.Model
{
    /// <summary>
    /// Visit tracking record. Strings start null.
    /// </summary>
    public partial class EDMMailReport
    {
        //报表ID
        private int m_ReportId;
        //用户ID
        private int m_UserId;
        /// <summary>
        /// Md5Id is stored as given; nothing here computes or verifies a hash.
        /// </summary>
        private string m_Md5Id;
        //客户端IP
        /// <summary>
        /// ClientIp and IpAddress are two distinct string fields, and this class never copies one
        /// into the other.
        /// </summary>
        private string m_ClientIp;
        //客户端所访问的URL
        private string m_ClientUrl;
        /// <summary>
        /// VisitTime is a string and VisitTimeMilli is a separate int, and setting one never
        /// updates the other. A caller that needs the two to agree must set both.
        /// </summary>
        private string m_VisitTime;
        private string m_IpAddress;
        //访问类型
        private string m_VisitType;
        private string m_SendTime;
        private string m_UserEmail;
        private int m_ContentId;
        private int m_SmtpId;
        /// <summary>
        /// UpdateReadtime and UpdateReadtimeMilli are split the same way as the visit pair: one
        /// string and one int, each kept independently.
        /// </summary>
        private string m_UpdateReadtime;
        private int m_UpdateReadtimeMilli;
        private int m_VisitTimeMilli;

        /// <summary>
        /// 报表ID
        /// </summary>
        public int ReportId
        {
            get { return m_ReportId; }
            set { m_ReportId = value; }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }

        public string Md5Id
        {
            get { return m_Md5Id; }
            set { m_Md5Id = value; }
        }

        /// <summary>
        /// 客户端IP
        /// </summary>
        public string ClientIp
        {
            get { return m_ClientIp; }
            set { m_ClientIp = value; }
        }

        /// <summary>
        /// 客户端所访问的URL
        /// </summary>
        public string ClientUrl
        {
            get { return m_ClientUrl; }
            set { m_ClientUrl = value; }
        }

        public string VisitTime
        {
            get { return m_VisitTime; }
            set { m_VisitTime = value; }
        }

        public string IpAddress
        {
            get { return m_IpAddress; }
            set { m_IpAddress = value; }
        }

        /// <summary>
        /// 访问类型
        /// </summary>
        public string VisitType
        {
            // Free string, with no fixed set of values enforced here.
            get { return m_VisitType; }
            set { m_VisitType = value; }
        }

        public string SendTime
        {
            get { return m_SendTime; }
            set { m_SendTime = value; }
        }

        public string UserEmail
        {
            get { return m_UserEmail; }
            set { m_UserEmail = value; }
        }

        public int ContentId
        {
            get { return m_ContentId; }
            set { m_ContentId = value; }
        }

        public int SmtpId
        {
            get { return m_SmtpId; }
            set { m_SmtpId = value; }
        }

        public string UpdateReadtime
        {
            get { return m_UpdateReadtime; }
            set { m_UpdateReadtime = value; }
        }

        public int UpdateReadtimeMilli
        {
            get { return m_UpdateReadtimeMilli; }
            set { m_UpdateReadtimeMilli = value; }
        }

        public int VisitTimeMilli
        {
            get { return m_VisitTimeMilli; }
            set { m_VisitTimeMilli = value; }
        }

        /// <summary>
        /// 追踪码ID
        /// </summary>
        public string MD5Id
        {
            // The same value as Md5Id, under the other spelling.
            set { m_Md5Id = value; }
            get { return m_Md5Id; }
        }

        /// <summary>
        /// IP地址库解释后的访问地
        /// </summary>
        public string IPAddress
        {
            // The same value as IpAddress, under the other spelling: the place name from an IP
            // lookup, separate from the raw ClientIp.
            set { m_IpAddress = value; }
            get { return m_IpAddress; }
        }
    }
}
