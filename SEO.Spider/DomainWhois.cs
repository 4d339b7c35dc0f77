/*
 * Looks up a domain's registration record on a whois page and returns the text between its
 * creation-date and expiration-date labels, or "-" when the lookup, the match or the input fails.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SEO.Utility;

namespace SEO.Spider
{
    public class DomainWhois
    {
        public static string GetWhoisRegTime(string strWebUrl) 
        {
            string strRegTime = "-";
            try
            {

                if (strWebUrl.Contains("www"))
                {
                    strWebUrl = strWebUrl.Replace("www.", "");
                }
                strWebUrl ="http://whoisv1.hichina.com/cgi-bin/whois?domain=" + strWebUrl;

                SEO.Utility.WebClient wc = new SEO.Utility.WebClient();
                wc.Encoding = System.Text.Encoding.UTF8;
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                // The returned date keeps any spaces that CleanHtml leaves, because only line
                // breaks and tabs are removed.
                Regex Regexstart = new Regex("Creation Date:(?<content>[\\s\\S]*)?Expiration Date:", RegexOptions.Singleline);

                string strGetResult = Regexstart.Match(strHtml).Result("${content}");
                strGetResult = StringHelper.CleanHtml(strGetResult);

                strGetResult = strGetResult.Replace("\r", "");
                strGetResult = strGetResult.Replace("\n", "");
                strGetResult = strGetResult.Replace("\t", "");


                strRegTime = strGetResult;


            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("根据网址获取域名Whois信息 -> " + ex.Message);
            }

            return strRegTime;
        }


    }
}
