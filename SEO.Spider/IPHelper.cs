using System;
using System.Text;

namespace SEO.Spider
{
    public class IPHelper
    {
        /// <summary>
        /// 根据网址获取服务器IP
        /// </summary>
        /// <param name="strWebUrl"></param>
        /// <returns></returns>
        public static string GetServerIP(string strWebUrl)
        {
            string strIp = "";
            try
            {
                strWebUrl = "http://www.ip138.com/ips.asp?ip=" + strWebUrl + "&action=2";
                SEO.Utility.WebClient wc = new SEO.Utility.WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                wc.OpenRead(strWebUrl);
                string strHTML = wc.RespHtml;

                System.Text.RegularExpressions.Regex r;

                r = new System.Text.RegularExpressions.Regex(@"<h1>(?<content>[\s\S]*)?</h1>", System.Text.RegularExpressions.RegexOptions.Singleline);
                string strValue = r.Match(strHTML).Result("${content}");

                r = new System.Text.RegularExpressions.Regex(">>(?<content>[\\s\\S]*)?</font>", System.Text.RegularExpressions.RegexOptions.Singleline);
                strValue = r.Match(strValue).Result("${content}");


                strValue = SEO.Utility.StringHelper.CleanHtml(strValue);

                strValue = strValue.Replace(" ", "");

                strIp = strValue.Trim();
            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("根据网址获取域名Whois信息 -> " + ex.Message);
            }

            return strIp;
        }
    }
}
