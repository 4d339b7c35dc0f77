/*
 * Holds one keyword with an id, a name and a CatchStatus string. The fields have no initializers,
 * so the id starts at zero and the name and status start null.
 */
namespace SEO.Model
{
    /// <summary>
    /// EmailSpider的Keywords实体类。
    /// </summary>
    public partial class ESKeywords
    {
        /// <summary>
        /// Keyword record for the address collector. KeyID starts at 0; the strings start null.
        /// </summary>
        private int iKeyID;
        private string strKeyName;
        private string strCatchStatus;

        /// <summary>
        /// 关键词ID
        /// </summary>
        public int KeyID
        {
            get { return iKeyID; }
            set { iKeyID = value; }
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
        /// 采集状态
        /// </summary>
        public string CatchStatus
        {
            // A string status, unlike RelationKeywords.IsCatch which is an int flag.
            get { return strCatchStatus; }
            set { strCatchStatus = value; }
        }
    }
}
