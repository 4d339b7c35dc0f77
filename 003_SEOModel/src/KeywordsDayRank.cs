/*
 * Holds one rank number tied to a day entry through DayID; all three ints default to 0.
 */
#region


#endregion

namespace SEO.Model
{
    /// <summary>
    ///   KeywordsDayRank
    /// </summary>
    public class KeywordsDayRank
    {
        /// <summary>
        ///   KeywordsDayRank
        /// </summary>
        private int iRankID = 0;

        private int iRankNum = 0;
        /// <summary>
        /// DayID is never checked against any KeywordsDay record, and a zero value is kept as is.
        /// </summary>
        private int iDayID = 0;

        public int RankID
        {
            get { return iRankID; }
            set { iRankID = value; }
        }

        public int RankNum
        {
            get { return iRankNum; }
            set { iRankNum = value; }
        }

        public int DayID
        {
            get { return iDayID; }
            set { iDayID = value; }
        }
    }
}
