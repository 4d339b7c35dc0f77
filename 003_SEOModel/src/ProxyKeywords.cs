/*
 * Holds one keyword task: a main keyword, related keywords, click totals and limits, a click rule,
 * a status and an add date, all as plain properties.
 */
#region


#endregion

namespace SEO.Model
{
    public class ProxyKeywords
    {
        /// <summary>
        ///   ProxyKeywords
        /// </summary>
        private int iKeyID;

        private string strKeywordsMain;
        /// <summary>
        /// KeywordsRelation is a single string, so any list of related keywords is held in one
        /// value that this class never splits.
        /// </summary>
        private string strKeywordsRelation;
        /// <summary>
        /// ClickAll, ClickDayMax and ClickDay are independent ints. No setter here increments one
        /// or checks that ClickDay stays at or below ClickDayMax, so callers must enforce such
        /// limits.
        /// </summary>
        private int iClickAll;
        private int iClickDayMax;
        private int iClickDay;
        private string strClickRule;
        private int iStatus;
        private string strAddDate;

        public int KeyID
        {
            get { return iKeyID; }
            set { iKeyID = value; }
        }

        public string KeywordsMain
        {
            get { return strKeywordsMain; }
            set { strKeywordsMain = value; }
        }

        public string KeywordsRelation
        {
            get { return strKeywordsRelation; }
            set { strKeywordsRelation = value; }
        }

        public int ClickAll
        {
            get { return iClickAll; }
            set { iClickAll = value; }
        }

        public int ClickDayMax
        {
            get { return iClickDayMax; }
            set { iClickDayMax = value; }
        }

        public int ClickDay
        {
            get { return iClickDay; }
            set { iClickDay = value; }
        }

        public string ClickRule
        {
            get { return strClickRule; }
            set { strClickRule = value; }
        }

        public int Status
        {
            get { return iStatus; }
            set { iStatus = value; }
        }

        public string AddDate
        {
            get { return strAddDate; }
            set { strAddDate = value; }
        }
    }
}
