using SEO.DAL;
using SEO.Model;

namespace SEO.BLL
{
    /// <summary>
    /// 关键词每日排名 -> 业务逻辑类
    /// </summary>
    public class KeywordsDayRankBLL
    {
        private readonly KeywordsDayRankDAL dal = new KeywordsDayRankDAL();

        public int InsertKeywordsDayRankBLL(KeywordsDayRank model)
        {
            return dal.InsertKeywordsDayRankDAL(model);
        }
    }
}
