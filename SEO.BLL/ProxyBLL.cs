using SEO.DAL;
using SEO.Model;

namespace SEO.BLL
{
    /// <summary>
    /// 代理服务器 -> 业务逻辑类
    /// </summary>
    public class ProxyBLL
    {
        private readonly ProxyDAL dal = new ProxyDAL();

        public int InsertProxyIPBLL(ProxyIP model)
        {
            return dal.InsertProxyIPDAL(model);
        }
    }
}
