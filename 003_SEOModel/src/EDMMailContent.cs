/*
 * Carries one stored email message: title, body, attachment text, the owning user id and two
 * status values, each behind a pass-through property. There are no initializers, so every string
 * starts null and every int starts at zero.
 */
namespace SEO.Model
{
    public class EDMMailContent
    {
        private int m_ContentId;
        private string m_MailTitle;
        private string m_MailContent;
        private string m_MailAttachment;
        private int m_UserId;
        /// <summary>
        /// MailStatus is an int and PostStatus below is a string; they are separate fields, and
        /// setting one never changes the other.
        /// </summary>
        private int m_MailStatus;
        private string m_PostStatus;
        public int ContentId
        {
            get { return m_ContentId; }
            set { m_ContentId = value; }
        }
        public string MailTitle
        {
            get { return m_MailTitle; }
            set { m_MailTitle = value; }
        }
        public string MailContent
        {
            get { return m_MailContent; }
            set { m_MailContent = value; }
        }
        public string MailAttachment
        {
            get { return m_MailAttachment; }
            set { m_MailAttachment = value; }
        }
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }
        public int MailStatus
        {
            get { return m_MailStatus; }
            set { m_MailStatus = value; }
        }
        public string PostStatus
        {
            get { return m_PostStatus; }
            set { m_PostStatus = value; }
        }

    }
}
