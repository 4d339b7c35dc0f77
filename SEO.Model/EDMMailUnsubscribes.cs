/*
 * Describes one unsubscribe event: the email address, owning user, message and SMTP ids, client IP
 * and URL, and the times the mail was posted, read and unsubscribed. The System import serves only
 * UnsubTime, the one DateTime field; without it that type would need a qualified name.
 */
using System;

namespace SEO.Model
{
    public class EDMMailUnsubscribes
    {
        private int m_UnsubId;
        private string m_EmailAddress;
        private int m_UserId;
        /// <summary>
        /// PostTime and ReadTime are strings while UnsubTime is a DateTime. Only UnsubTime gets a
        /// typed default, DateTime.MinValue; the two strings start null.
        /// </summary>
        private string m_PostTime;
        private string m_ReadTime;
        private DateTime m_UnsubTime;
        private int m_ContentId;
        private int m_SmtpId;
        private string m_ClientIp;
        private string m_ClientUrl;

        public int UnsubId
        {
            get { return m_UnsubId; }
            set { m_UnsubId = value; }
        }
        public string EmailAddress
        {
            get { return m_EmailAddress; }
            set { m_EmailAddress = value; }
        }
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }
        public string PostTime
        {
            get { return m_PostTime; }
            set { m_PostTime = value; }
        }
        public string ReadTime
        {
            get { return m_ReadTime; }
            set { m_ReadTime = value; }
        }
        public DateTime UnsubTime
        {
            get { return m_UnsubTime; }
            set { m_UnsubTime = value; }
        }
        public int ContentId
        {
            get { return m_ContentId; }
            set { m_ContentId = value; }
        }
        public int SmtpId
        {
            get { return m_SmtpId; }
            set { m_SmtpId = value; }
        }
        public string ClientIp
        {
            get { return m_ClientIp; }
            set { m_ClientIp = value; }
        }
        public string ClientUrl
        {
            get { return m_ClientUrl; }
            set { m_ClientUrl = value; }
        }

    }
}
