/*
 * Describes one industry entry with an id, a name and a ParentID; the fields default to 0 and an
 * empty string.
 */
namespace SEO.Model
{
    /// <summary>
    ///   Industry
    /// Industry实体类
    /// </summary>
    public partial class Industry
    {
        //行业ID
        /// <summary>
        ///   Industry
        /// </summary>
        private int iIndustryID = 0;
        //行业名
        private string strIndustryName = "";
        //父ID
        /// <summary>
        /// ParentID defaults to 0 and is never checked against any IndustryID, so any int is
        /// accepted.
        /// </summary>
        private int iParentID = 0;

        /// <summary>
        /// 行业ID
        /// </summary>
        public int IndustryID
        {
            // Industry node. IndustryID and ParentID start at 0 and the name starts as "".
            get { return iIndustryID; }
            set { iIndustryID = value; }
        }

        /// <summary>
        /// 行业名
        /// </summary>
        public string IndustryName
        {
            get { return strIndustryName; }
            set { strIndustryName = value; }
        }

        /// <summary>
        /// 父ID
        /// </summary>
        public int ParentID
        {
            // Points to another Industry to form a tree. Nothing here stops a node naming itself
            // or forming a cycle.
            get { return iParentID; }
            set { iParentID = value; }
        }
    }
}
