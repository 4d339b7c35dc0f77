namespace SEO.Model
{
    /// <summary>
    /// Mail recipient record. Strings start null and ints start 0, so a fresh object has UserId and
    /// GroupID both 0 until they are set.
    /// </summary>
    public class EDMMails
    {
        //邮件ID
        private int m_MailId;
        //邮箱
        private string m_MailEmail;
        //用户姓名
        private string m_MailUsername;
        //电话号码
        private string m_MailTelphone;
        //邮局地址
        private string m_MailAddress;
        //传真
        private string m_MailFax;
        //网址
        private string m_MailWebsite;
        //用户ID
        private int m_UserId;
        //邮件组ID
        private int m_GroupID;
        //编辑状态
        private string m_PostStatus;

        /// <summary>
        /// 邮件ID
        /// </summary>
        public int MailId
        {
            set { m_MailId = value; }
            get { return m_MailId; }
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string MailEmail
        {
            set { m_MailEmail = value; }
            get { return m_MailEmail; }
        }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string MailUsername
        {
            set { m_MailUsername = value; }
            get { return m_MailUsername; }
        }
        /// <summary>
        /// 电话号码
        /// </summary>
        public string MailTelphone
        {
            set { m_MailTelphone = value; }
            get { return m_MailTelphone; }
        }
        /// <summary>
        /// 邮局地址
        /// </summary>
        public string MailAddress
        {
            set { m_MailAddress = value; }
            get { return m_MailAddress; }
        }
        /// <summary>
        /// 传真
        /// </summary>
        public string MailFax
        {
            set { m_MailFax = value; }
            get { return m_MailFax; }
        }
        /// <summary>
        /// 网址
        /// </summary>
        public string MailWebsite
        {
            set { m_MailWebsite = value; }
            get { return m_MailWebsite; }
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
        /// 邮件组ID
        /// </summary>
        public int GroupID
        {
            // Ties the recipient to an EDMMailGroup by id. Nothing here checks that the group
            // exists or belongs to the same UserId.
            set { m_GroupID = value; }
            get { return m_GroupID; }
        }
        /// <summary>
        /// 编辑状态
        /// </summary>
        public string PostStatus
        {
            // Free-form string, as in the group and content records.
            set { m_PostStatus = value; }
            get { return m_PostStatus; }
        }
    }
}
