namespace SEO.Model
{
    /// <summary>
    /// ProxyIP实体类
    /// </summary>
    public class ProxyIP
    {
        //代理IPID
        private int iProxyID=0;
        //IP地址
        private string strProxyIP;
        //端口地址
        private int iProxyPort=0;
        //是否发布【0：临时使用，1：正常使用】
        private int iIsPost=0;
        
        /// <summary>
        /// 代理IPID
        /// </summary>
        public int ProxyID
        {
            // Proxy record. IP starts null and port starts 0, which is not a usable port until
            // set.
            set { iProxyID = value; }
            get { return iProxyID; }
        }
        /// <summary>
        /// IP地址
        /// </summary>
        public string ProxyIPAddress
        {
            set { strProxyIP = value; }
            get { return strProxyIP; }
        }
        /// <summary>
        /// 端口地址
        /// </summary>
        public int ProxyPort
        {
            // Held as int with no range check. Valid TCP ports are 1 to 65535.
            set { iProxyPort = value; }
            get { return iProxyPort; }
        }
        /// <summary>
        /// 是否发布【0：临时使用，1：正常使用】
        /// </summary>
        public int IsPost
        {
            // Per the field comment, 0 is temporary use and 1 is normal use. A new object is
            // temporary by default.
            set { iIsPost = value; }
            get { return iIsPost; }
        }
    }
}
