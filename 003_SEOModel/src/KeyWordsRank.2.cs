namespace SEO.Model
{
    /// <summary>
    /// Ranking and site metrics snapshot. Most strings start as "", but DomainRegTime starts null,
    /// so only that one can be null on a fresh object.
    /// </summary>
    public class KeywordsRank
    {
        //记录表ID
        private int iRankID=0;
        //关键词名称
        private string strKeyName="";
        //行业排名
        private int iRankNum=0;
        //网站URL地址
        private string strWebUrl="";
        //搜索引擎类型
        private string strSEType="";
        //记录时间
        private string strCachedDate="";
        //PR值
        private int iPR=0;
        //Alexa排名
        private int iAlexaRank=0;
        //百度收录量
        private int iBaiduResult=0;
        //谷歌收录量
        private int iGoogleResult=0;
        //雅虎收录量
        private int iYahooResult=0;
        //搜搜收录量
        private int iSosoResult=0;
        //有道收录量
        private int iYoudaoResult=0;
        //建站时间
        private string strDomainRegTime;
        //首页关键词数量
        private int iDomainKeyword=0;
        //百度反向链接
        private int iBaiduLinks=0;
        //谷歌反向链接
        private int iGoogleLinks=0;
        //服务器IP地址
        private string strServerIP="";
        //行业ID
        private int iIndustryID=0;

        /// <summary>
        /// 记录表ID
        /// </summary>
        public int RankID
        {
            set { iRankID = value; }
            get { return iRankID; }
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
        /// 行业排名
        /// </summary>
        public int RankNum
        {
            // 0 is the default, so a record never given a rank cannot be told apart from one
            // stored as 0.
            set { iRankNum = value; }
            get { return iRankNum; }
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
        /// 搜索引擎类型
        /// </summary>
        public string SEType
        {
            set { strSEType = value; }
            get { return strSEType; }
        }
        /// <summary>
        /// 记录时间
        /// </summary>
        public string CachedDate
        {
            // Text, not DateTime, so it is compared and sorted as a string.
            set { strCachedDate = value; }
            get { return strCachedDate; }
        }
        /// <summary>
        /// PR值
        /// </summary>
        public int PR
        {
            // The metric counts all default to 0 and are int. Counts above int.MaxValue cannot be
            // held, and 0 may mean either "none" or "not filled in".
            set { iPR = value; }
            get { return iPR; }
        }
        /// <summary>
        /// Alexa排名
        /// </summary>
        public int AlexaRank
        {
            set { iAlexaRank = value; }
            get { return iAlexaRank; }
        }
        /// <summary>
        /// 百度收录量
        /// </summary>
        public int BaiduResult
        {
            set { iBaiduResult = value; }
            get { return iBaiduResult; }
        }
        /// <summary>
        /// 谷歌收录量
        /// </summary>
        public int GoogleResult
        {
            set { iGoogleResult = value; }
            get { return iGoogleResult; }
        }
        /// <summary>
        /// 雅虎收录量
        /// </summary>
        public int YahooResult
        {
            set { iYahooResult = value; }
            get { return iYahooResult; }
        }
        /// <summary>
        /// 搜搜收录量
        /// </summary>
        public int SosoResult
        {
            set { iSosoResult = value; }
            get { return iSosoResult; }
        }
        /// <summary>
        /// 有道收录量
        /// </summary>
        public int YoudaoResult
        {
            set { iYoudaoResult = value; }
            get { return iYoudaoResult; }
        }
        /// <summary>
        /// 建站时间
        /// </summary>
        public string DomainRegTime
        {
            // Only string here with no initializer, so it can be null on a new object.
            set { strDomainRegTime = value; }
            get { return strDomainRegTime; }
        }
        /// <summary>
        /// 首页关键词数量
        /// </summary>
        public int DomainKeyword
        {
            set { iDomainKeyword = value; }
            get { return iDomainKeyword; }
        }
        /// <summary>
        /// 百度反向链接
        /// </summary>
        public int BaiduLinks
        {
            set { iBaiduLinks = value; }
            get { return iBaiduLinks; }
        }
        /// <summary>
        /// 谷歌反向链接
        /// </summary>
        public int GoogleLinks
        {
            set { iGoogleLinks = value; }
            get { return iGoogleLinks; }
        }
        /// <summary>
        /// 服务器IP地址
        /// </summary>
        public string ServerIP
        {
            set { strServerIP = value; }
            get { return strServerIP; }
        }
		/// <summary>
		/// 行业ID
		/// </summary>
		public int IndustryID
		{
			// Refers to Industry.IndustryID. Nothing here checks that the industry exists.
			set{ iIndustryID = value;}
			get{return iIndustryID;}
		}
	}
}
