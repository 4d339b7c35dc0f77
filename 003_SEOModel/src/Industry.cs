/*
 * Describes one industry entry with an id, a name and a ParentID; the fields default to 0 and an
 * empty string.
 */
#region


#endregion

namespace SEO.Model
{
    /// <summary>
    ///   Industry
    /// </summary>
    public class Industry
    {
        /// <summary>
        ///   Industry
        /// </summary>
        private int iIndustryID = 0;

        private string strIndustryName = "";
        /// <summary>
        /// ParentID defaults to 0 and is never checked against any IndustryID, so any int is
        /// accepted.
        /// </summary>
        private int iParentID = 0;

        public int IndustryID
        {
            get { return iIndustryID; }
            set { iIndustryID = value; }
        }

        public string IndustryName
        {
            get { return strIndustryName; }
            set { strIndustryName = value; }
        }

        public int ParentID
        {
            get { return iParentID; }
            set { iParentID = value; }
        }
    }
}
