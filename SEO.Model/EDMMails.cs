/*
 * Stores one recipient contact for the email module: address, name, phone, postal address, fax and
 * website, plus the owning user id, group id and a string post status. Every member is a plain
 * field behind a get/set property, so a fresh instance has null strings and zero ids.
 */
namespace SEO.Model
{
    /// <summary>
    /// Mail recipient record. Strings start null and ints start 0, so a fresh object has UserId and
    /// GroupID both 0 until they are set.
    /// </summary>
    public partial class EDMMails
    {
        //邮件ID
        private int m_MailId;
        //邮箱
        /// <summary>
        /// MailEmail is neither validated nor trimmed, so an empty or malformed address is kept
        /// exactly as given.
        /// </summary>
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
        /// <summary>
        /// UserId and GroupID are plain ints, and nothing here checks that they match an existing
        /// EDMUsers or EDMMailGroup record.
        /// </summary>
        private int m_GroupID;
        //编辑状态
        private string m_PostStatus;

        /// <summary>
        /// 邮件ID
        /// </summary>
        public int MailId
        {
            get { return m_MailId; }
            set { m_MailId = value; }
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string MailEmail
        {
            get { return m_MailEmail; }
            set { m_MailEmail = value; }
        }

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string MailUsername
        {
            get { return m_MailUsername; }
            set { m_MailUsername = value; }
        }

        /// <summary>
        /// 电话号码
        /// </summary>
        public string MailTelphone
        {
            get { return m_MailTelphone; }
            set { m_MailTelphone = value; }
        }

        /// <summary>
        /// 邮局地址
        /// </summary>
        public string MailAddress
        {
            get { return m_MailAddress; }
            set { m_MailAddress = value; }
        }

        /// <summary>
        /// 传真
        /// </summary>
        public string MailFax
        {
            get { return m_MailFax; }
            set { m_MailFax = value; }
        }

        /// <summary>
        /// 网址
        /// </summary>
        public string MailWebsite
        {
            get { return m_MailWebsite; }
            set { m_MailWebsite = value; }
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
        /// 邮件组ID
        /// </summary>
        public int GroupID
        {
            // Ties the recipient to an EDMMailGroup by id. Nothing here checks that the group
            // exists or belongs to the same UserId.
            get { return m_GroupID; }
            set { m_GroupID = value; }
        }

        /// <summary>
        /// 编辑状态
        /// </summary>
        public string PostStatus
        {
            // Free-form string, as in the group and content records.
            get { return m_PostStatus; }
            set { m_PostStatus = value; }
        }
    }
}
