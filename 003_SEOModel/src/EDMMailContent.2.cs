namespace SEO.Model
{
    /// <summary>
    /// Mail content record. Strings start null and ints start 0.
    /// </summary>
    public class EDMMailContent
    {
        //内容ID
        private int m_ContentId;
        //邮件标题
        private string m_MailTitle;
        //邮件内容
        private string m_MailContent;
        //邮件附件
        private string m_MailAttachment;
        //用户ID
        private int m_UserId;
        //发送状态【0：未发送，1：发送中，2：已发送】
        private int m_MailStatus;
        //编辑状态
        private string m_PostStatus;

        /// <summary>
        /// 内容ID
        /// </summary>
        public int ContentId
        {
            set { m_ContentId = value; }
            get { return m_ContentId; }
        }
        /// <summary>
        /// 邮件标题
        /// </summary>
        public string MailTitle
        {
            set { m_MailTitle = value; }
            get { return m_MailTitle; }
        }
        /// <summary>
        /// 邮件内容
        /// </summary>
        public string MailContent
        {
            set { m_MailContent = value; }
            get { return m_MailContent; }
        }
        /// <summary>
        /// 邮件附件
        /// </summary>
        public string MailAttachment
        {
            // A single string. Nothing here defines how several attachments would be listed in it.
            set { m_MailAttachment = value; }
            get { return m_MailAttachment; }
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
        /// 发送状态【0：未发送，1：发送中，2：已发送】
        /// </summary>
        public int MailStatus
        {
            // The field comment says 0 is unsent, 1 is sending and 2 is sent. A new object reads
            // as unsent, and nothing here stops other values.
            set { m_MailStatus = value; }
            get { return m_MailStatus; }
        }
        /// <summary>
        /// 编辑状态
        /// </summary>
        public string PostStatus
        {
            // Editing state, separate from MailStatus and not checked here.
            set { m_PostStatus = value; }
            get { return m_PostStatus; }
        }
    }
}
