/*
 * Carries one collected email address along with the keyword, catch time, source and site name it
 * came from. All fields start at 0 or an empty string, so no property returns null unless a caller
 * sets it to null.
 */
#region


#endregion

namespace SEO.Model
{
    public class ESEmails
    {
        #region 属性

        private int iEmailID = 0;
        private string strEmailAddress = "";
        private string strKeywords = "";
        /// <summary>
        /// CatchTime is a string with no date parsing, so its format is whatever the caller writes.
        /// </summary>
        private string strCatchTime = "";
        private string strEmailSource = "";
        private string strWebName = "";

        public int EmailID
        {
            get { return iEmailID; }
            set { iEmailID = value; }
        }

        public string EmailAddress
        {
            get { return strEmailAddress; }
            set { strEmailAddress = value; }
        }

        public string Keywords
        {
            get { return strKeywords; }
            set { strKeywords = value; }
        }

        public string CatchTime
        {
            get { return strCatchTime; }
            set { strCatchTime = value; }
        }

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
