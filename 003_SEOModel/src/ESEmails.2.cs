namespace SEO.Model
{
    /// <summary>
    /// EmailSpider的Emails实体类。
    /// </summary>
    public class ESEmails
    {
        /// <summary>
        /// Collected address record. All string fields start as "" rather than null, so reading
        /// them on a fresh object never yields null unless a caller sets null.
        /// </summary>
        private int iEmailID = 0;
        /// <summary>
        /// Email的ID
        /// </summary>
        public int EmailID
        {
            set { iEmailID = value; }
            get { return iEmailID; }
        }

        private string strEmailAddress = "";
        /// <summary>
        /// Email的地址
        /// </summary>
        public string EmailAddress
        {
            set { strEmailAddress = value; }
            get { return strEmailAddress; }
        }

        private string strKeywords = "";
        /// <summary>
        /// Email关键词
        /// </summary>
        public string Keywords
        {
            set { strKeywords = value; }
            get { return strKeywords; }
        }

        private string strCatchTime = "";
        /// <summary>
        /// 采集时间
        /// </summary>
        public string CatchTime
        {
            // Capture time is kept as text, so nothing here parses it or sorts it as a date.
            set { strCatchTime = value; }
            get { return strCatchTime; }
        }

        private string strEmailSource = "";
        /// <summary>
        /// Email来源
        /// </summary>
        public string EmailSource
        {
            set { strEmailSource = value; }
            get { return strEmailSource; }
        }
    }
}
