/*
 * Holds one rank number tied to a day entry through DayID; all three ints default to 0.
 */
namespace SEO.Model
{
    /// <summary>
    ///   KeywordsDayRank
    /// Links one rank value to a KeywordsDay entry through DayID. All fields start at 0.
    /// </summary>
    public partial class KeywordsDayRank
    {
        //记录表ID
        /// <summary>
        ///   KeywordsDayRank
        /// </summary>
        private int iRankID = 0;
        //正常排名
        private int iRankNum = 0;
        //监控表ID
        /// <summary>
        /// DayID is never checked against any KeywordsDay record, and a zero value is kept as is.
        /// </summary>
        private int iDayID = 0;

        /// <summary>
        /// 记录表ID
        /// </summary>
        public int RankID
        {
            get { return iRankID; }
            set { iRankID = value; }
        }

        /// <summary>
        /// 正常排名
        /// </summary>
        public int RankNum
        {
            // 0 is also the default, so an unset rank reads the same as a stored 0.
            get { return iRankNum; }
            set { iRankNum = value; }
        }

        /// <summary>
        /// 监控表ID
        /// </summary>
        public int DayID
        {
            get { return iDayID; }
            set { iDayID = value; }
        }
    }
}
