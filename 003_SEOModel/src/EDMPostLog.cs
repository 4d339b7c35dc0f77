/*
 * Stores one send-log line with an id, email address, log type and add date, each field declared
 * just above the property that exposes it.
 */
namespace SEO.Model
{
    public class EDMPostLog
    {
        private int m_LogID;

        public int LogID
        {
            get { return m_LogID; }
            set { m_LogID = value; }
        }
        private string m_LogEmail;

        public string LogEmail
        {
            get { return m_LogEmail; }
            set { m_LogEmail = value; }
        }
        private string m_LogType;

        public string LogType
        {
            get { return m_LogType; }
            set { m_LogType = value; }
        }
        /// <summary>
        /// AddDate is a string, so no date format is enforced here.
        /// </summary>
        private string m_AddDate;

        public string AddDate
        {
            get { return m_AddDate; }
            set { m_AddDate = value; }
        }

    }
}
