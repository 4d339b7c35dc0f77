namespace SEO.Model
{
    /// <summary>
    /// EmailSpider的Keywords实体类。
    /// </summary>
    public class ESKeywords
    {
        /// <summary>
        /// Keyword record for the address collector. KeyID starts at 0; the strings start null.
        /// </summary>
        private int iKeyID = 0;
        /// <summary>
        /// 关键词ID
        /// </summary>
        public int KeyID
        {
            set { iKeyID = value; }
            get { return iKeyID; }
        }

        private string strKeyName;
        /// <summary>
        /// 关键词名称
        /// </summary>
        public string KeyName
        {
            set { strKeyName = value; }
            get { return strKeyName; }
        }

        private string strCatchStatus;
        /// <summary>
        /// 采集状态
        /// </summary>
        public string CatchStatus
        {
            // A string status, unlike RelationKeywords.IsCatch which is an int flag.
            set { strCatchStatus = value; }
            get { return strCatchStatus; }
        }
    }
}
