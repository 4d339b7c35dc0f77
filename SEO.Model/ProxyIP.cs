/*
 * Holds one proxy entry as an address string, a port and an int IsPost value, all plain
 * properties.
 */
namespace SEO.Model
{
    /// <summary>
    /// ProxyIP实体类
    /// </summary>
    public partial class ProxyIP
    {
        //代理IPID
        /// <summary>
        ///   ProxyIP
        /// </summary>
        private int iProxyID;
        //IP地址
        private string strProxyIP;
        //端口地址
        private int iProxyPort;
        //是否发布【0：临时使用，1：正常使用】
        private int iIsPost;

        /// <summary>
        /// 代理IPID
        /// </summary>
        public int ProxyID
        {
            // Proxy record. IP starts null and port starts 0, which is not a usable port until
            // set.
            get { return iProxyID; }
            set { iProxyID = value; }
        }

        /// <summary>
        /// The property is named ProxyIPAddress because a C# member cannot share the name of its
        /// enclosing class, ProxyIP.
        /// IP地址
        /// </summary>
        public string ProxyIPAddress
        {
            get { return strProxyIP; }
            set { strProxyIP = value; }
        }

        /// <summary>
        /// 端口地址
        /// </summary>
        public int ProxyPort
        {
            // Held as int with no range check. Valid TCP ports are 1 to 65535.
            get { return iProxyPort; }
            set { iProxyPort = value; }
        }

        /// <summary>
        /// 是否发布【0：临时使用，1：正常使用】
        /// </summary>
        public int IsPost
        {
            // Per the field comment, 0 is temporary use and 1 is normal use. A new object is
            // temporary by default.
            get { return iIsPost; }
            set { iIsPost = value; }
        }
    }
}
