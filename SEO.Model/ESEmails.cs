/*
 * Carries one collected email address along with the keyword, catch time, source and site name it
 * came from. All fields start at 0 or an empty string, so no property returns null unless a caller
 * sets it to null.
 */
namespace SEO.Model
{
    /// <summary>
    /// EmailSpider的Emails实体类。
    /// </summary>
    public partial class ESEmails
    {
        #region 属性
        /// <summary>
        /// Collected address record. All string fields start as "" rather than null, so reading
        /// them on a fresh object never yields null unless a caller sets null.
        /// </summary>
        private int iEmailID = 0;
        private string strEmailAddress = "";
        private string strKeywords = "";
        /// <summary>
        /// CatchTime is a string with no date parsing, so its format is whatever the caller writes.
        /// </summary>
        private string strCatchTime = "";
        private string strEmailSource = "";
        private string strWebName = "";

        /// <summary>
        /// Email的ID
        /// </summary>
        public int EmailID
        {
            get { return iEmailID; }
            set { iEmailID = value; }
        }

        /// <summary>
        /// Email的地址
        /// </summary>
        public string EmailAddress
        {
            get { return strEmailAddress; }
            set { strEmailAddress = value; }
        }

        /// <summary>
        /// Email关键词
        /// </summary>
        public string Keywords
        {
            get { return strKeywords; }
            set { strKeywords = value; }
        }

        /// <summary>
        /// 采集时间
        /// </summary>
        public string CatchTime
        {
            // Capture time is kept as text, so nothing here parses it or sorts it as a date.
            get { return strCatchTime; }
            set { strCatchTime = value; }
        }

        /// <summary>
        /// Email来源
        /// </summary>
        public string EmailSource
        {
            get { return strEmailSource; }
            set { strEmailSource = value; }
        }

        public string WebName
        {
            get { return strWebName; }
            set { strWebName = value; }
        }

        #endregion
    }
}
