namespace SEO.Model
{
    /// <summary>
    /// Keywords实体类
    /// </summary>
    public class Keywords
    {
        //ID号
        private int iKeyID=0;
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
