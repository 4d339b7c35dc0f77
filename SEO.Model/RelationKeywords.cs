/*
 * Stores one keyword with an id, a name and an int IsCatch value, all plain pass-through
 * properties.
 */
namespace SEO.Model
{
    /// <summary>
    /// Related keyword record. KeyID and IsCatch start at 0 and KeyName starts null.
    /// </summary>
    public partial class RelationKeywords
    {
        //相关关键词ID
        /// <summary>
        ///   RelationKeywords
        /// </summary>
        private int iKeyID;
        //相关关键词名称
        private string strKeyName;
        //是否采集【0：停止，1：正常】
        /// <summary>
        /// IsCatch is an int that starts at 0; any number is accepted, and its meaning is left to
        /// callers.
        /// </summary>
        private int iIsCatch;

        /// <summary>
        /// 相关关键词ID
        /// </summary>
        public int KeyID
        {
            get { return iKeyID; }
            set { iKeyID = value; }
        }

        /// <summary>
        /// 相关关键词名称
        /// </summary>
        public string KeyName
        {
            get { return strKeyName; }
            set { strKeyName = value; }
        }

        /// <summary>
        /// 是否采集【0：停止，1：正常】
        /// </summary>
        public int IsCatch
        {
            // The field comment says 0 means stopped and 1 means normal. Nothing here rejects
            // other values.
            get { return iIsCatch; }
            set { iIsCatch = value; }
        }
    }
}
