/*
 * Holds one day entry for a keyword and site: an id, the keyword name, the site URL and a cache
 * date. All fields are initialized, so the strings start empty, not null.
 */
#region


#endregion

namespace SEO.Model
{
    /// <summary>
    ///   KeywordsDay
    /// </summary>
    public class KeywordsDay
    {
        /// <summary>
        ///   KeywordsDay
        /// </summary>
        private int iDayID = 0;

        private string strKeyName = "";
        private string strWebUrl = "";
        /// <summary>
        /// CachedDate is stored as a string with no parsing or format check.
        /// </summary>
        private string strCachedDate = "";

        public int DayID
        {
            get { return iDayID; }
            set { iDayID = value; }
        }

        public string KeyName
        {
            get { return strKeyName; }
            set { strKeyName = value; }
        }

        public string WebUrl
        {
            get { return strWebUrl; }
            set { strWebUrl = value; }
        }

        public string CachedDate
        {
            get { return strCachedDate; }
            set { strCachedDate = value; }
        }
    }
}
