using System.IO;
using System.Net;
using System.Text;

namespace SEO.Utility
{
    /// <summary>
    /// 以浏览器身份读取网页，按指定编码得到网页文本
    /// </summary>
    public class WebClient
    {
        private Encoding encoding = Encoding.Default;

        /// <summary>
        /// 网页编码
        /// </summary>
        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        /// <summary>
        /// 最近一次OpenRead读到的网页文本
        /// </summary>
        public string RespHtml { get; private set; }

        /// <summary>
        /// 读取网页，返回其内容的流，并按Encoding解码到RespHtml
        /// </summary>
        public Stream OpenRead(string strUrl)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strUrl);
            request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            byte[] bytes;
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                bytes = ms.ToArray();
            }
            RespHtml = encoding.GetString(bytes);
            return new MemoryStream(bytes);
        }
    }
}
