/*
 * Stores one ranking snapshot for a keyword and site: the position, search-engine type, cache
 * date, page rank, traffic rank, result counts for five engines, link counts, domain data, server
 * IP and industry id. Almost every field has an explicit default behind a pass-through property,
 * so a new record reads as zeros and empty strings rather than nulls.
 */
#region


#endregion

namespace SEO.Model
{
    /// <summary>
    ///   KeywordsRank
    /// </summary>
    public class KeywordsRank
    {
        /// <summary>
        ///   KeywordsRank
        /// </summary>
        private int iRankID = 0;

        private string strKeyName = "";
        /// <summary>
        /// RankNum defaults to 0, and nothing here can tell a zero left from construction apart
        /// from a zero set by a caller.
        /// </summary>
        private int iRankNum = 0;
        private string strWebUrl = "";
        private string strSEType = "";
        /// <summary>
        /// CachedDate is kept as a string, so dates compare as text unless a caller parses them.
        /// </summary>
        private string strCachedDate = "";
        private int iPR = 0;
        private int iAlexaRank = 0;
        /// <summary>
        /// The five engine result counts are int fields whose setters accept any int, including
        /// negatives, and no total of them is kept.
        /// </summary>
        private int iBaiduResult = 0;
        private int iGoogleResult = 0;
        private int iYahooResult = 0;
        private int iSosoResult = 0;
        private int iYoudaoResult = 0;
        /// <summary>
        /// strDomainRegTime has no initializer, so DomainRegTime returns null until set, while
        /// every other string here starts empty. Code that calls string methods on it must check
        /// for null first.
        /// </summary>
        private string strDomainRegTime;
        private int iDomainKeyword = 0;
        private int iBaiduLinks = 0;
        private int iGoogleLinks = 0;
        private string strServerIP = "";
        /// <summary>
        /// IndustryID is a plain int defaulting to 0, and no check ties it to an Industry record.
        /// </summary>
        private int iIndustryID = 0;

        public int RankID
        {
            get { return iRankID; }
            set { iRankID = value; }
        }

        public string KeyName
        {
            get { return strKeyName; }
            set { strKeyName = value; }
        }

        public int RankNum
        {
            get { return iRankNum; }
            set { iRankNum = value; }
        }

        public string WebUrl
        {
            get { return strWebUrl; }
            set { strWebUrl = value; }
        }

        public string SEType
        {
            get { return strSEType; }
            set { strSEType = value; }
        }

        public string CachedDate
        {
            get { return strCachedDate; }
            set { strCachedDate = value; }
        }

        public int PR
        {
            get { return iPR; }
            set { iPR = value; }
        }

        public int AlexaRank
        {
            get { return iAlexaRank; }
            set { iAlexaRank = value; }
        }

        public int BaiduResult
        {
            get { return iBaiduResult; }
            set { iBaiduResult = value; }
        }

        public int GoogleResult
        {
            get { return iGoogleResult; }
            set { iGoogleResult = value; }
        }

        public int YahooResult
        {
            get { return iYahooResult; }
            set { iYahooResult = value; }
        }

        public int SosoResult
        {
            get { return iSosoResult; }
            set { iSosoResult = value; }
        }

        public int YoudaoResult
        {
            get { return iYoudaoResult; }
            set { iYoudaoResult = value; }
        }

        public string DomainRegTime
        {
            get { return strDomainRegTime; }
            set { strDomainRegTime = value; }
        }

        public int DomainKeyword
        {
            get { return iDomainKeyword; }
            set { iDomainKeyword = value; }
        }

        public int BaiduLinks
        {
            get { return iBaiduLinks; }
            set { iBaiduLinks = value; }
        }

        public int GoogleLinks
        {
            get { return iGoogleLinks; }
            set { iGoogleLinks = value; }
        }

        public string ServerIP
        {
            get { return strServerIP; }
            set { strServerIP = value; }
        }

        public int IndustryID
        {
            get { return iIndustryID; }
            set { iIndustryID = value; }
        }
    }
}
