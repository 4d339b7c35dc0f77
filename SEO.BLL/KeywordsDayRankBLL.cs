using SEO.DAL;
using SEO.Model;

namespace SEO.BLL
{
    /// <summary>
    /// 关键词每日排名 -> 业务逻辑类
    /// </summary>
    public class KeywordsDayRankBLL
    {
        private readonly KeywordsDayRankRankDAL dal = new KeywordsDayRankRankDAL();

        public int InsertKeywordsDayRankBLL(KeywordsDayRank model)
        {
            return dal.InsertKeywordsDayRankDAL(model);
        }
    }
}
