namespace SEO.Model
{
    /// <summary>
    /// Industry实体类
    /// </summary>
    public class Industry
    {
        //行业ID
        private int iIndustryID=0;
        //行业名
        private string strIndustryName="";
        //父ID
        private int iParentID=0;
        
        /// <summary>
        /// 行业ID
        /// </summary>
        public int IndustryID
        {
            // Industry node. IndustryID and ParentID start at 0 and the name starts as "".
            set { iIndustryID = value; }
            get { return iIndustryID; }
        }
        /// <summary>
        /// 行业名
        /// </summary>
        public string IndustryName
        {
            set { strIndustryName = value; }
            get { return strIndustryName; }
        }
        /// <summary>
        /// 父ID
        /// </summary>
        public int ParentID
        {
            // Points to another Industry to form a tree. Nothing here stops a node naming itself
            // or forming a cycle.
            set { iParentID = value; }
            get { return iParentID; }
        }
    }
}
