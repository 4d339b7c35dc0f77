namespace SEO.Model
{
    /// <summary>
    /// Related keyword record. KeyID and IsCatch start at 0 and KeyName starts null.
    /// </summary>
    public class RelationKeywords
    {
        //相关关键词ID
        private int iKeyID=0;
        //相关关键词名称
        private string strKeyName;
        //是否采集【0：停止，1：正常】
        private int iIsCatch=0;

        /// <summary>
        /// 相关关键词ID
        /// </summary>
        public int KeyID
        {
            set { iKeyID = value; }
            get { return iKeyID; }
        }
        /// <summary>
        /// 相关关键词名称
        /// </summary>
        public string KeyName
        {
            set { strKeyName = value; }
            get { return strKeyName; }
        }
        /// <summary>
        /// 是否采集【0：停止，1：正常】
        /// </summary>
        public int IsCatch
        {
            // The field comment says 0 means stopped and 1 means normal. Nothing here rejects
            // other values.
            set { iIsCatch = value; }
            get { return iIsCatch; }
        }
    }
}
