using SEO.DAL;
using SEO.Model;

namespace SEO.BLL
{
    /// <summary>
    /// 推广信息 -> 业务逻辑类
    /// </summary>
    public class InformationBLL
    {
        private readonly InformationDAL dal = new InformationDAL();

        public int InsertInformationBLL(Information model)
        {
            return dal.InsertInformationDAL(model);
        }
    }
}
