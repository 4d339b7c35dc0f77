/*
 * Exception type that carries only a message, passed unchanged to ApplicationException.
 */
using System;
using System.Windows.Forms;


namespace SEO.Utility
{
    /// <summary>
    /// 错误提示
    /// </summary>
    public class CryptoHelpException : System.ApplicationException
    {
        public CryptoHelpException(string msg) : base(msg) { }
    }

}
