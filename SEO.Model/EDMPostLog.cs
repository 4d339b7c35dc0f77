/*
 * Stores one send-log line with an id, email address, log type and add date, each field declared
 * just above the property that exposes it.
 */
namespace SEO.Model
{
    /// <summary>
    /// Send log entry. Strings start null and LogID starts 0.
    /// </summary>
    public partial class EDMPostLog
    {
        //邮件日志ID
        private int m_LogID;

        /// <summary>
        /// 邮件日志ID
        /// </summary>
        public int LogID
        {
            get { return m_LogID; }
            set { m_LogID = value; }
        }

        //邮件地址
        private string m_LogEmail;

        /// <summary>
        /// 邮件地址
        /// </summary>
        public string LogEmail
        {
            get { return m_LogEmail; }
            set { m_LogEmail = value; }
        }

        //日志类型
        private string m_LogType;

        /// <summary>
        /// 日志类型
        /// </summary>
        public string LogType
        {
            get { return m_LogType; }
            set { m_LogType = value; }
        }

        //添加时间
        /// <summary>
        /// AddDate is a string, so no date format is enforced here.
        /// </summary>
        private string m_AddDate;

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddDate
        {
            // The date is text, so ordering by it depends on whatever format the writer used.
            get { return m_AddDate; }
            set { m_AddDate = value; }
        }
    }
}
