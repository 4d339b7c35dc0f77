/*
 * Holds one outgoing mail account: sender address, SMTP server name, login username and password,
 * a credential string, two int flags and the owning user. Each value is stored and returned
 * unchanged. This class makes no connection and checks no setting.
 */
namespace SEO.Model
{
    public class EDMSmtp
    {
        private int m_SmtpId;
        private string m_EmailAddress;
        private string m_SmtpServer;
        private string m_EmailUsername;
        private string m_EmailPassword;
        /// <summary>
        /// SmtpCredential is a separate string from EmailUsername and EmailPassword; setting one
        /// never derives or changes the others.
        /// </summary>
        private string m_SmtpCredential;
        /// <summary>
        /// IsSsl and IsOk are ints rather than bools, so their setters accept any number, and what
        /// each value means is left to callers.
        /// </summary>
        private int m_IsSsl;
        private int m_IsOk;
        private int m_UserId;
        private string m_PostStatus;

        public int SmtpId
        {
            get { return m_SmtpId; }
            set { m_SmtpId = value; }
        }
        public string EmailAddress
        {
            get { return m_EmailAddress; }
            set { m_EmailAddress = value; }
        }
        public string SmtpServer
        {
            get { return m_SmtpServer; }
            set { m_SmtpServer = value; }
        }
        public string EmailUsername
        {
            get { return m_EmailUsername; }
            set { m_EmailUsername = value; }
        }
        public string EmailPassword
        {
            get { return m_EmailPassword; }
            set { m_EmailPassword = value; }
        }
        public string SmtpCredential
        {
            get { return m_SmtpCredential; }
            set { m_SmtpCredential = value; }
        }
        public int IsSsl
        {
            get { return m_IsSsl; }
            set { m_IsSsl = value; }
        }
        public int IsOk
        {
            get { return m_IsOk; }
            set { m_IsOk = value; }
        }
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }
        public string PostStatus
        {
            get { return m_PostStatus; }
            set { m_PostStatus = value; }
        }

    }
}
