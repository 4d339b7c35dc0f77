/*
 * Carries one stored email message: title, body, attachment text, the owning user id and two
 * status values, each behind a pass-through property. There are no initializers, so every string
 * starts null and every int starts at zero.
 */
namespace SEO.Model
{
    /// <summary>
    /// Mail content record. Strings start null and ints start 0.
    /// </summary>
    public partial class EDMMailContent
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
        /// <summary>
        /// MailStatus is an int and PostStatus below is a string; they are separate fields, and
        /// setting one never changes the other.
        /// </summary>
        private int m_MailStatus;
        //编辑状态
        private string m_PostStatus;

        /// <summary>
        /// 内容ID
        /// </summary>
        public int ContentId
        {
            get { return m_ContentId; }
            set { m_ContentId = value; }
        }

        /// <summary>
        /// 邮件标题
        /// </summary>
        public string MailTitle
        {
            get { return m_MailTitle; }
            set { m_MailTitle = value; }
        }

        /// <summary>
        /// 邮件内容
        /// </summary>
        public string MailContent
        {
            get { return m_MailContent; }
            set { m_MailContent = value; }
        }

        /// <summary>
        /// 邮件附件
        /// </summary>
        public string MailAttachment
        {
            // A single string. Nothing here defines how several attachments would be listed in it.
            get { return m_MailAttachment; }
            set { m_MailAttachment = value; }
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
        /// 发送状态【0：未发送，1：发送中，2：已发送】
        /// </summary>
        public int MailStatus
        {
            // The field comment says 0 is unsent, 1 is sending and 2 is sent. A new object reads
            // as unsent, and nothing here stops other values.
            get { return m_MailStatus; }
            set { m_MailStatus = value; }
        }

        /// <summary>
        /// 编辑状态
        /// </summary>
        public string PostStatus
        {
            // Editing state, separate from MailStatus and not checked here.
            get { return m_PostStatus; }
            set { m_PostStatus = value; }
        }
    }
}
