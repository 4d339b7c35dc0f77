namespace SEO.Model
{
    /// <summary>
    /// Monitoring entry. Each rank in KeywordsDayRank points back to it by DayID. Strings start as
    /// "", and DayID starts 0.
    /// </summary>
    public class KeywordsDay
    {
        //监控表ID
        private int iDayID=0;
        //关键词名称
        private string strKeyName="";
        //网站URL地址
        private string strWebUrl="";
        //记录时间
        private string strCachedDate="";

        /// <summary>
        /// 监控表ID
        /// </summary>
        public int DayID
        {
            set { iDayID = value; }
            get { return iDayID; }
        }
        /// <summary>
        /// 关键词名称
        /// </summary>
        public string KeyName
        {
            set { strKeyName = value; }
            get { return strKeyName; }
        }
        /// <summary>
        /// 网站URL地址
        /// </summary>
        public string WebUrl
        {
            set { strWebUrl = value; }
            get { return strWebUrl; }
        }
        /// <summary>
        /// 记录时间
        /// </summary>
        public string CachedDate
        {
            // Text date, so day grouping relies on the writer's format.
            set { strCachedDate = value; }
            get { return strCachedDate; }
        }
    }
}
