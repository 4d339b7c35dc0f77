namespace SEO.Model
{
    /// <summary>
    /// SMTP account record. Strings start null and ints start 0.
    /// </summary>
    public class EDMSmtp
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
        private string m_SmtpCredential;
        //是否启用SSL加密链接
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
            set { m_SmtpId = value; }
            get { return m_SmtpId; }
        }
        /// <summary>
        /// Email账号
        /// </summary>
        public string EmailAddress
        {
            set { m_EmailAddress = value; }
            get { return m_EmailAddress; }
        }
        /// <summary>
        /// Smtp服务器【如：smtp.163.com:25】
        /// </summary>
        public string SmtpServer
        {
            // Host and port in one string, as in the field comment's host:port example. Callers
            // must split it themselves.
            set { m_SmtpServer = value; }
            get { return m_SmtpServer; }
        }
        /// <summary>
        /// 邮箱登录名
        /// </summary>
        public string EmailUsername
        {
            set { m_EmailUsername = value; }
            get { return m_EmailUsername; }
        }
        /// <summary>
        /// 邮箱登录密码
        /// </summary>
        public string EmailPassword
        {
            // Held as given, with no masking here.
            set { m_EmailPassword = value; }
            get { return m_EmailPassword; }
        }
        /// <summary>
        /// Smtp身份认证
        /// </summary>
        public string SmtpCredential
        {
            // A string kept apart from the user name and password. Nothing here says how it
            // relates to them.
            set { m_SmtpCredential = value; }
            get { return m_SmtpCredential; }
        }
        /// <summary>
        /// 是否启用SSL加密链接
        /// </summary>
        public int IsSsl
        {
            // An int used as a flag. Nothing here limits it to 0 or 1.
            set { m_IsSsl = value; }
            get { return m_IsSsl; }
        }
        /// <summary>
        /// 是否成功【0：未知，1：成功，2：有验证，3：失败】
        /// </summary>
        public int IsOk
        {
            // Per the field comment: 0 unknown, 1 success, 2 needs verification, 3 failed. A new
            // account reads as unknown.
            set { m_IsOk = value; }
            get { return m_IsOk; }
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
        /// 编辑状态
        /// </summary>
        public string PostStatus
        {
            // Editing state string, not checked here.
            set { m_PostStatus = value; }
            get { return m_PostStatus; }
        }
    }
}
