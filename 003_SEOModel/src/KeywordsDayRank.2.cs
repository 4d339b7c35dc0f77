namespace SEO.Model
{
    /// <summary>
    /// Links one rank value to a KeywordsDay entry through DayID. All fields start at 0.
    /// </summary>
    public class KeywordsDayRank
    {
        //记录表ID
        private int iRankID=0;
        //正常排名
        private int iRankNum=0;
        //监控表ID
        private int iDayID=0;

        /// <summary>
        /// 记录表ID
        /// </summary>
        public int RankID
        {
            set { iRankID = value; }
            get { return iRankID; }
        }
        /// <summary>
        /// 正常排名
        /// </summary>
        public int RankNum
        {
            // 0 is also the default, so an unset rank reads the same as a stored 0.
            set { iRankNum = value; }
            get { return iRankNum; }
        }
        /// <summary>
        /// 监控表ID
        /// </summary>
        public int DayID
        {
            set { iDayID = value; }
            get { return iDayID; }
        }
    }
}
