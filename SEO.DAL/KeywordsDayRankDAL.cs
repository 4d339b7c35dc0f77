using SEO.DBSqlHelp;
using SEO.Model;

namespace SEO.DAL
{
    /// <summary>
    /// 关键词每日排名（SEO.db 的 KeywordsDayRank 表）
    /// </summary>
    public class KeywordsDayRankDAL
    {
        public int InsertKeywordsDayRankDAL(KeywordsDayRank model)
        {
            return LocalData.Insert(DBSQLiteHelper.ConnectionSQLite(), "KeywordsDayRank", "rank_id", model.RankID, "rank_num", model.RankNum,
                "day_id", model.DayID);
        }

        public int GetAutoAddNum()
        {
            return LocalData.GetAutoAddNum(DBSQLiteHelper.ConnectionSQLite(), "KeywordsDayRank", "rank_id");
        }
    }
}
