/*
 * Holds one day entry for a keyword and site: an id, the keyword name, the site URL and a cache
 * date. All fields are initialized, so the strings start empty, not null.
 */
namespace SEO.Model
{
    /// <summary>
    ///   KeywordsDay
    /// Monitoring entry. Each rank in KeywordsDayRank points back to it by DayID. Strings start as
    /// "", and DayID starts 0.
    /// </summary>
    public partial class KeywordsDay
    {
        //监控表ID
        /// <summary>
        ///   KeywordsDay
        /// </summary>
        private int iDayID = 0;
        //关键词名称
        private string strKeyName = "";
        //网站URL地址
        private string strWebUrl = "";
        //记录时间
        /// <summary>
        /// CachedDate is stored as a string with no parsing or format check.
        /// </summary>
        private string strCachedDate = "";

        /// <summary>
        /// 监控表ID
        /// </summary>
        public int DayID
        {
            get { return iDayID; }
            set { iDayID = value; }
        }

        /// <summary>
        /// 关键词名称
        /// </summary>
        public string KeyName
        {
            get { return strKeyName; }
            set { strKeyName = value; }
        }

        /// <summary>
        /// 网站URL地址
        /// </summary>
        public string WebUrl
        {
            get { return strWebUrl; }
            set { strWebUrl = value; }
        }

        /// <summary>
        /// 记录时间
        /// </summary>
        public string CachedDate
        {
            // Text date, so day grouping relies on the writer's format.
            get { return strCachedDate; }
            set { strCachedDate = value; }
        }
    }
}
