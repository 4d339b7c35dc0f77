/*
 * Holds one proxy entry as an address string, a port and an int IsPost value, all plain
 * properties.
 */
#region


#endregion

namespace SEO.Model
{
    public class ProxyIP
    {
        /// <summary>
        ///   ProxyIP
        /// </summary>
        private int iProxyID;

        private string strProxyIP;
        private int iProxyPort;
        private int iIsPost;

        public int ProxyID
        {
            get { return iProxyID; }
            set { iProxyID = value; }
        }

        /// <summary>
        /// The property is named ProxyIPAddress because a C# member cannot share the name of its
        /// enclosing class, ProxyIP.
        /// </summary>
        public string ProxyIPAddress
        {
            get { return strProxyIP; }
            set { strProxyIP = value; }
        }

        public int ProxyPort
        {
            get { return iProxyPort; }
            set { iProxyPort = value; }
        }

        public int IsPost
        {
            get { return iIsPost; }
            set { iIsPost = value; }
        }
    }
}
