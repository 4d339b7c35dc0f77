using SEO.DAL;
using SEO.Model;

namespace SEO.BLL
{
    /// <summary>
    /// 相关关键词 -> 业务逻辑类
    /// </summary>
    public class RelationKeywordsBLL
    {
        private readonly RelationKeywordsDAL dal = new RelationKeywordsDAL();

        public int InsertRelationKeywordsBLL(RelationKeywords model)
        {
            return dal.InsertRelationKeywordsDAL(model);
        }
    }
}
