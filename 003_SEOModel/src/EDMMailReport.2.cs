using System;

namespace SEO.Model
{
    /// <summary>
    /// Visit tracking record. Strings start null, and an unset VisitTime is DateTime.MinValue
    /// rather than null.
    /// </summary>
    public class EDMMailReport
    {
        //报表ID
        private int m_ReportId;
        //用户ID
        private int m_UserId;
        //追踪码ID
        private string m_MD5Id;
        //客户端IP
        private string m_ClientIp;
        //客户端所访问的URL
        private string m_ClientUrl;
        //IP地址库解释后的访问地
        private string m_IPAddress;
        //客户端访问时间
        private DateTime m_VisitTime;
        //访问类型
        private string m_VisitType;

        /// <summary>
        /// 报表ID
        /// </summary>
        public int ReportId
        {
            set { m_ReportId = value; }
            get { return m_ReportId; }
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        public int UserId
        {
            set { m_UserId = value; }
            get { return m_UserId; }
        }
        /// <summary>
        /// 追踪码ID
        /// </summary>
        public string MD5Id
        {
            // Held as a string, so nothing here checks its length or format.
            set { m_MD5Id = value; }
            get { return m_MD5Id; }
        }
        /// <summary>
        /// 客户端IP
        /// </summary>
        public string ClientIp
        {
            set { m_ClientIp = value; }
            get { return m_ClientIp; }
        }
        /// <summary>
        /// 客户端所访问的URL
        /// </summary>
        public string ClientUrl
        {
            set { m_ClientUrl = value; }
            get { return m_ClientUrl; }
        }
        /// <summary>
        /// IP地址库解释后的访问地
        /// </summary>
        public string IPAddress
        {
            // Holds the place name from an IP lookup, separate from the raw ClientIp. Nothing here
            // keeps the two consistent.
            set { m_IPAddress = value; }
            get { return m_IPAddress; }
        }
        /// <summary>
        /// 客户端访问时间
        /// </summary>
        public DateTime VisitTime
        {
            set { m_VisitTime = value; }
            get { return m_VisitTime; }
        }
        /// <summary>
        /// 访问类型
        /// </summary>
        public string VisitType
        {
            // Free string, with no fixed set of values enforced here.
            set { m_VisitType = value; }
            get { return m_VisitType; }
        }
    }
}
