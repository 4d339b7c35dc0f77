using SEO.DAL;
using SEO.Model;

namespace SEO.BLL
{
    /// <summary>
    /// 关键词每日监控 -> 业务逻辑类
    /// </summary>
    public class KeywordsDayBLL
    {
        private readonly KeywordsDayDAL dal = new KeywordsDayDAL();

        public int InsertKeywordsDayBLL(KeywordsDay model)
        {
            return dal.InsertKeywordsDayDAL(model);
        }
    }
}
