/*
 * Holds one tracked keyword as an id and name pair; a new instance has id zero and a null name.
 */
namespace SEO.Model
{
    /// <summary>
    /// Keywords实体类
    /// </summary>
    public partial class Keywords
    {
        //ID号
        private int iKeyID;
        //名称
        private string strKeyName;

        /// <summary>
        /// ID号
        /// </summary>
        public int KeyID
        {
            // Plain keyword record. KeyID starts at 0 and KeyName starts null.
            get { return iKeyID; }
            set { iKeyID = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string KeyName
        {
            get { return strKeyName; }
            set { strKeyName = value; }
        }
    }
}
