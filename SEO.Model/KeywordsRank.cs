/*
 * Stores one ranking snapshot for a keyword and site: the position, search-engine type, cache
 * date, page rank, traffic rank, result counts for five engines, link counts, domain data, server
 * IP and industry id. Almost every field has an explicit default behind a pass-through property,
 * so a new record reads as zeros and empty strings rather than nulls.
 */
namespace SEO.Model
{
    /// <summary>
    ///   KeywordsRank
    /// Ranking and site metrics snapshot. Most strings start as "", but DomainRegTime starts null,
    /// so only that one can be null on a fresh object.
    /// </summary>
    public partial class KeywordsRank
    {
        //记录表ID
        /// <summary>
        ///   KeywordsRank
        /// </summary>
        private int iRankID = 0;
        //关键词名称
        private string strKeyName = "";
        //行业排名
        /// <summary>
        /// RankNum defaults to 0, and nothing here can tell a zero left from construction apart
        /// from a zero set by a caller.
        /// </summary>
        private int iRankNum = 0;
        //网站URL地址
        private string strWebUrl = "";
        //搜索引擎类型
        private string strSEType = "";
        //记录时间
        /// <summary>
        /// CachedDate is kept as a string, so dates compare as text unless a caller parses them.
        /// </summary>
        private string strCachedDate = "";
        //PR值
        private int iPR = 0;
        //Alexa排名
        private int iAlexaRank = 0;
        //百度收录量
        /// <summary>
        /// The five engine result counts are int fields whose setters accept any int, including
        /// negatives, and no total of them is kept.
        /// </summary>
        private int iBaiduResult = 0;
        //谷歌收录量
        private int iGoogleResult = 0;
        //雅虎收录量
        private int iYahooResult = 0;
        //搜搜收录量
        private int iSosoResult = 0;
        //有道收录量
        private int iYoudaoResult = 0;
        //建站时间
        /// <summary>
        /// strDomainRegTime has no initializer, so DomainRegTime returns null until set, while
        /// every other string here starts empty. Code that calls string methods on it must check
        /// for null first.
        /// </summary>
        private string strDomainRegTime;
        //首页关键词数量
        private int iDomainKeyword = 0;
        //百度反向链接
        private int iBaiduLinks = 0;
        //谷歌反向链接
        private int iGoogleLinks = 0;
        //服务器IP地址
        private string strServerIP = "";
        //行业ID
        /// <summary>
        /// IndustryID is a plain int defaulting to 0, and no check ties it to an Industry record.
        /// </summary>
        private int iIndustryID = 0;

        /// <summary>
        /// 记录表ID
        /// </summary>
        public int RankID
        {
            get { return iRankID; }
            set { iRankID = value; }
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
        /// 行业排名
        /// </summary>
        public int RankNum
        {
            // 0 is the default, so a record never given a rank cannot be told apart from one
            // stored as 0.
            get { return iRankNum; }
            set { iRankNum = value; }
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
        /// 搜索引擎类型
        /// </summary>
        public string SEType
        {
            get { return strSEType; }
            set { strSEType = value; }
        }

        /// <summary>
        /// 记录时间
        /// </summary>
        public string CachedDate
        {
            // Text, not DateTime, so it is compared and sorted as a string.
            get { return strCachedDate; }
            set { strCachedDate = value; }
        }

        /// <summary>
        /// PR值
        /// </summary>
        public int PR
        {
            // The metric counts all default to 0 and are int. Counts above int.MaxValue cannot be
            // held, and 0 may mean either "none" or "not filled in".
            get { return iPR; }
            set { iPR = value; }
        }

        /// <summary>
        /// Alexa排名
        /// </summary>
        public int AlexaRank
        {
            get { return iAlexaRank; }
            set { iAlexaRank = value; }
        }

        /// <summary>
        /// 百度收录量
        /// </summary>
        public int BaiduResult
        {
            get { return iBaiduResult; }
            set { iBaiduResult = value; }
        }

        /// <summary>
        /// 谷歌收录量
        /// </summary>
        public int GoogleResult
        {
            get { return iGoogleResult; }
            set { iGoogleResult = value; }
        }

        /// <summary>
        /// 雅虎收录量
        /// </summary>
        public int YahooResult
        {
            get { return iYahooResult; }
            set { iYahooResult = value; }
        }

        /// <summary>
        /// 搜搜收录量
        /// </summary>
        public int SosoResult
        {
            get { return iSosoResult; }
            set { iSosoResult = value; }
        }

        /// <summary>
        /// 有道收录量
        /// </summary>
        public int YoudaoResult
        {
            get { return iYoudaoResult; }
            set { iYoudaoResult = value; }
        }

        /// <summary>
        /// 建站时间
        /// </summary>
        public string DomainRegTime
        {
            // Only string here with no initializer, so it can be null on a new object.
            get { return strDomainRegTime; }
            set { strDomainRegTime = value; }
        }

        /// <summary>
        /// 首页关键词数量
        /// </summary>
        public int DomainKeyword
        {
            get { return iDomainKeyword; }
            set { iDomainKeyword = value; }
        }

        /// <summary>
        /// 百度反向链接
        /// </summary>
        public int BaiduLinks
        {
            get { return iBaiduLinks; }
            set { iBaiduLinks = value; }
        }

        /// <summary>
        /// 谷歌反向链接
        /// </summary>
        public int GoogleLinks
        {
            get { return iGoogleLinks; }
            set { iGoogleLinks = value; }
        }

        /// <summary>
        /// 服务器IP地址
        /// </summary>
        public string ServerIP
        {
            get { return strServerIP; }
            set { strServerIP = value; }
        }

        /// <summary>
        /// 行业ID
        /// </summary>
        public int IndustryID
        {
            // Refers to Industry.IndustryID. Nothing here checks that the industry exists.
            get { return iIndustryID; }
            set { iIndustryID = value; }
        }
    }
}
