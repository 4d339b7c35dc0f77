/*
 * Holds one outgoing mail account: sender address, SMTP server name, login username and password,
 * a credential string, two int flags and the owning user. Each value is stored and returned
 * unchanged. This class makes no connection and checks no setting.
 */
namespace SEO.Model
{
    /// <summary>
    /// SMTP account record. Strings start null and ints start 0.
    /// </summary>
    public partial class EDMSmtp
    {
        //记录ID
        private int m_SmtpId;
        //Email账号
        private string m_EmailAddress;
        //Smtp服务器【如：smtp.163.com:25】
        private string m_SmtpServer;
        //邮箱登录名
        private string m_EmailUsername;
        //邮箱登录密码
        private string m_EmailPassword;
        //Smtp身份认证
        /// <summary>
        /// SmtpCredential is a separate string from EmailUsername and EmailPassword; setting one
        /// never derives or changes the others.
        /// </summary>
        private string m_SmtpCredential;
        //是否启用SSL加密链接
        /// <summary>
        /// IsSsl and IsOk are ints rather than bools, so their setters accept any number, and what
        /// each value means is left to callers.
        /// </summary>
        private int m_IsSsl;
        //是否成功【0：未知，1：成功，2：有验证，3：失败】
        private int m_IsOk;
        //用户ID
        private int m_UserId;
        //编辑状态
        private string m_PostStatus;

        /// <summary>
        /// 记录ID
        /// </summary>
        public int SmtpId
        {
            get { return m_SmtpId; }
            set { m_SmtpId = value; }
        }

        /// <summary>
        /// Email账号
        /// </summary>
        public string EmailAddress
        {
            get { return m_EmailAddress; }
            set { m_EmailAddress = value; }
        }

        /// <summary>
        /// Smtp服务器【如：smtp.163.com:25】
        /// </summary>
        public string SmtpServer
        {
            // Host and port in one string, as in the field comment's host:port example. Callers
            // must split it themselves.
            get { return m_SmtpServer; }
            set { m_SmtpServer = value; }
        }

        /// <summary>
        /// 邮箱登录名
        /// </summary>
        public string EmailUsername
        {
            get { return m_EmailUsername; }
            set { m_EmailUsername = value; }
        }

        /// <summary>
        /// 邮箱登录密码
        /// </summary>
        public string EmailPassword
        {
            // Held as given, with no masking here.
            get { return m_EmailPassword; }
            set { m_EmailPassword = value; }
        }

        /// <summary>
        /// Smtp身份认证
        /// </summary>
        public string SmtpCredential
        {
            // A string kept apart from the user name and password. Nothing here says how it
            // relates to them.
            get { return m_SmtpCredential; }
            set { m_SmtpCredential = value; }
        }

        /// <summary>
        /// 是否启用SSL加密链接
        /// </summary>
        public int IsSsl
        {
            // An int used as a flag. Nothing here limits it to 0 or 1.
            get { return m_IsSsl; }
            set { m_IsSsl = value; }
        }

        /// <summary>
        /// 是否成功【0：未知，1：成功，2：有验证，3：失败】
        /// </summary>
        public int IsOk
        {
            // Per the field comment: 0 unknown, 1 success, 2 needs verification, 3 failed. A new
            // account reads as unknown.
            get { return m_IsOk; }
            set { m_IsOk = value; }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }

        /// <summary>
        /// 编辑状态
        /// </summary>
        public string PostStatus
        {
            // Editing state string, not checked here.
            get { return m_PostStatus; }
            set { m_PostStatus = value; }
        }
    }
}
