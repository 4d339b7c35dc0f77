using SEO.DBSqlHelp;
using SEO.Model;

namespace SEO.DAL
{
    /// <summary>
    /// 关键词每日监控（SEO.db 的 KeywordsDay 表）
    /// </summary>
    public class KeywordsDayDAL
    {
        public int InsertKeywordsDayDAL(KeywordsDay model)
        {
            return LocalData.Insert(DBSQLiteHelper.ConnectionSQLite(), "KeywordsDay", "day_id", model.DayID, "key_name", model.KeyName,
                "web_url", model.WebUrl, "cached_date", model.CachedDate);
        }

        public int GetAutoAddNum()
        {
            return LocalData.GetAutoAddNum(DBSQLiteHelper.ConnectionSQLite(), "KeywordsDay", "day_id");
        }
    }
}
