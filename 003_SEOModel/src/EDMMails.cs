/*
 * Stores one recipient contact for the email module: address, name, phone, postal address, fax and
 * website, plus the owning user id, group id and a string post status. Every member is a plain
 * field behind a get/set property, so a fresh instance has null strings and zero ids.
 */
namespace SEO.Model
{
    public class EDMMails
    {
        private int m_MailId;
        /// <summary>
        /// MailEmail is neither validated nor trimmed, so an empty or malformed address is kept
        /// exactly as given.
        /// </summary>
        private string m_MailEmail;
        private string m_MailUsername;
        private string m_MailTelphone;
        private string m_MailAddress;
        private string m_MailFax;
        private string m_MailWebsite;
        private int m_UserId;
        /// <summary>
        /// UserId and GroupID are plain ints, and nothing here checks that they match an existing
        /// EDMUsers or EDMMailGroup record.
        /// </summary>
        private int m_GroupID;
        private string m_PostStatus;
        public int MailId
        {
            get { return m_MailId; }
            set { m_MailId = value; }
        }
        public string MailEmail
        {
            get { return m_MailEmail; }
            set { m_MailEmail = value; }
        }
        public string MailUsername
        {
            get { return m_MailUsername; }
            set { m_MailUsername = value; }
        }
        public string MailTelphone
        {
            get { return m_MailTelphone; }
            set { m_MailTelphone = value; }
        }
        public string MailAddress
        {
            get { return m_MailAddress; }
            set { m_MailAddress = value; }
        }
        public string MailFax
        {
            get { return m_MailFax; }
            set { m_MailFax = value; }
        }
        public string MailWebsite
        {
            get { return m_MailWebsite; }
            set { m_MailWebsite = value; }
        }
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }
        public int GroupID
        {
            get { return m_GroupID; }
            set { m_GroupID = value; }
        }
        public string PostStatus
        {
            get { return m_PostStatus; }
            set { m_PostStatus = value; }
        }

    }
}
