using SEO.DAL;
using SEO.Model;

namespace SEO.BLL
{
    /// <summary>
    /// 关键词排名 -> 业务逻辑类
    /// </summary>
    public class KeywordsRankBLL
    {
        private readonly KeywordsRankDAL dal = new KeywordsRankDAL();

        public int InsertKeywordsRankBLL(KeywordsRank model)
        {
            return dal.InsertKeywordsRankDAL(model);
        }
    }
}
