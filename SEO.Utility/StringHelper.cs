using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SEO.Utility
{
    /// <summary>
    /// 网页文本处理
    /// </summary>
    public class StringHelper
    {
        /// <summary>
        /// 去掉所有HTML标签，保留标签之间的文字
        /// </summary>
        public static string CleanHtml(string strHtml)
        {
            return Regex.Replace(strHtml, "<[^>]*>", "");
        }

        /// <summary>
        /// 清除iframe和script模块及其内容
        /// </summary>
        public static string ClearIframeAndScript(string strHtml)
        {
            return Regex.Replace(strHtml, @"<(iframe|script)[^>]*>[\s\S]*?</\1\s*>", "", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 匹配文本中的电话号码（手机、400/800、带区号的固话），多个以逗号分隔
        /// </summary>
        public static string GetPhones(string strText)
        {
            List<string> lstPhones = new List<string>();
            foreach (Match m in Regex.Matches(strText, @"(?<!\d)(1[3-9]\d{9}|[48]00-?\d{3}-?\d{4}|0\d{2,3}-?\d{7,8})(?!\d)"))
            {
                if (!lstPhones.Contains(m.Value))
                {
                    lstPhones.Add(m.Value);
                }
            }
            return string.Join(",", lstPhones);
        }

        /// <summary>
        /// 是否含有中文字符
        /// </summary>
        public static bool IsChina(string strText)
        {
            return Regex.IsMatch(strText, "[\u4e00-\u9fa5]");
        }

        /// <summary>
        /// 取出链接标签中href的地址
        /// </summary>
        public static string GetHref(string strLink)
        {
            return Regex.Match(strLink, "href\\s*=\\s*[\"']?([^\"'\\s>]*)", RegexOptions.IgnoreCase).Groups[1].Value;
        }
    }
}
