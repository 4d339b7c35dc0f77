using SEO.DBSqlHelp;
using SEO.Model;

namespace SEO.DAL
{
    /// <summary>
    /// 代理服务器（proxy.db 的 ProxyIP 表）
    /// </summary>
    public class ProxyDAL
    {
        public int InsertProxyIPDAL(ProxyIP model)
        {
            return LocalData.Insert(ProxyDBSQLiteHelper.ConnectionSQLite(), "ProxyIP", "proxy_id", model.ProxyID, "proxy_ip", model.ProxyIPAddress,
                "proxy_port", model.ProxyPort, "is_post", model.IsPost);
        }

        public int GetAutoAddNum()
        {
            return LocalData.GetAutoAddNum(ProxyDBSQLiteHelper.ConnectionSQLite(), "ProxyIP", "proxy_id");
        }

        public bool CheckProxyIPIsExist(string strProxyIP)
        {
            return LocalData.IsExist(ProxyDBSQLiteHelper.ConnectionSQLite(), "ProxyIP", "proxy_ip", strProxyIP);
        }
    }
}
