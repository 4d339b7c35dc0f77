using SEO.DBSqlHelp;
using SEO.Model;

namespace SEO.DAL
{
    /// <summary>
    /// 相关关键词（Keywords.db 的 RelationKeywords 表）
    /// </summary>
    public class RelationKeywordsDAL
    {
        public int InsertRelationKeywordsDAL(RelationKeywords model)
        {
            return LocalData.Insert(KADBSQLiteHelper.ConnectionSQLite(), "RelationKeywords", "key_id", model.KeyID, "key_name", model.KeyName,
                "is_catch", model.IsCatch);
        }

        public int GetAutoAddNum()
        {
            return LocalData.GetAutoAddNum(KADBSQLiteHelper.ConnectionSQLite(), "RelationKeywords", "key_id");
        }

        /// <summary>
        /// 检测相关关键词是否已存在
        /// </summary>
        public bool CheckRelationKeywordsIsExist(string strKeywords)
        {
            return LocalData.IsExist(KADBSQLiteHelper.ConnectionSQLite(), "RelationKeywords", "key_name", strKeywords);
        }
    }
}
