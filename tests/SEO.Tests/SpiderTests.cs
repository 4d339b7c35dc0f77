using System.IO;
using System.Linq;
using System.Windows.Forms;
using SEO.DAL;
using SEO.DBSqlHelp;
using SEO.Spider;
using Xunit;

namespace SEO.Tests
{
    /// <summary>The spiders against the web stand-in (stubs/WebServer, reached through http_proxy).</summary>
    public class SpiderTests
    {
        const string Baidu = "http://www.baidu.com/s?wd=";
        const string Container = "<div id=\"container\">";
        readonly RichTextBox rb = new RichTextBox();

        public SpiderTests() { Support.Init(); }

        static string[] Ranks(string keyword)
        {
            return DBSQLiteHelper.GetTable("select key_name, se_type, rank_num, web_url, cached_date, industry_id from KeywordsRank order by rank_id")
                .Rows.Cast<System.Data.DataRow>().Where(r => r[0].Equals(keyword) && r[1].Equals("百度"))
                .Select(r => string.Join(" ", r.ItemArray.Skip(2))).ToArray();
        }

        [Fact]
        public void BaiduRanksAreStoredForTheKeywordTheDayAndTheIndustry()
        {
            new BaiduResult().AccordingURLGetResultList(Baidu + "净水器", Container, "</div>", rb, "净水器");
            Assert.Equal(new[] { "1 www.kjfilter.example/ 2026-12-20 0", "2 www.lvyuan-water.example/ 2026-12-18 0" }, Ranks("净水器"));

            new BaiduResult().AccordingURLGetSearchResults(Baidu + "家用空气净化器", Container, "</div>", rb, "家用空气净化器", "7");
            Assert.Equal(new[] { "1 www.kjfilter.example/ 2026-12-20 7", "2 www.anjia-home.example/ 2026-12-21 7" }, Ranks("家用空气净化器"));

            int day = new KeywordsDayDAL().GetAutoAddNum(), rank = new KeywordsDayRankDAL().GetAutoAddNum();
            new BaiduResult().AccordingURLGetSearchResultsForDay(Baidu + "净水器", Container, "</div>", rb, "净水器", "");
            Assert.Equal(day + 2, new KeywordsDayDAL().GetAutoAddNum());
            Assert.Equal(rank + 2, new KeywordsDayRankDAL().GetAutoAddNum());

            // A result without a date is stored with an empty date, and the results after it too.
            new BaiduResult().GetSearchResultsByLinks("<span class=\"g\">www.nodate.example/</span><span class=\"g\">www.dated.example/ 2026-12-19</span>", rb, "无日期");
            Assert.Equal(new[] { "1 www.nodate.example/  0", "2 www.dated.example/ 2026-12-19 0" }, Ranks("无日期"));
        }

        [Fact]
        public void BaiduRanksOfAnIndustryAreWrittenToAnEncryptedFile()
        {
            var wc = new SEO.Utility.WebClient { Encoding = System.Text.Encoding.GetEncoding("gb2312") };
            wc.OpenRead(Baidu + "净水器");
            string file = Path.Combine(Support.Dir, "industry-3");
            new BaiduResult().GetSearchResultsByParentIDForIndustry(wc.RespHtml, rb, "净水器", file);
            string today = System.DateTime.Now.ToString("yyyy-MM-dd");
            Assert.Equal("净水器,1,www.kjfilter.example/,2026-12-20," + today + ";净水器,2,www.lvyuan-water.example/,2026-12-18," + today + "@",
                File.ReadAllText(file + ".txt"));
            Assert.True(new FileInfo(file + ".seo").Length >= 16);
        }

        [Fact]
        public void APageWithoutResultsStoresNothingAndAFailedPageIsLogged()
        {
            new BaiduResult().AccordingURLGetResultList(Baidu + "电暖器", Container, "</div>", rb, "电暖器");
            Assert.Empty(Ranks("电暖器"));

            new BaiduResult().AccordingURLGetResultList("http://www.unknown-site.example/", Container, "</div>", rb, "净化");
            Assert.Contains("关键词：净化", Support.ErrorLog());
            Assert.Empty(Ranks("净化"));
        }

        [Fact]
        public void SearchEngineCountsForASite()
        {
            const string host = "www.kjfilter.example";
            var counts = new[]
            {
                SearchEnginesResult.GetBaiDuResultNumByWebsite(host), SearchEnginesResult.GetBaiDuResultNumByLinks(Baidu + "domain%3A" + host),
                SearchEnginesResult.GetGoogleResultNumByWebsite(host), SearchEnginesResult.GetSosoResultNumByWebsite(host),
                SearchEnginesResult.GetSosoResultNumByLinks(host), SearchEnginesResult.GetYoudaoResultNumByWebsite(host),
                SearchEnginesResult.GetYoudaoResultNumByLinks(host), SearchEnginesResult.GetSogouResultNumByWebsite(host),
                SearchEnginesResult.GetSogouResultNumByLinks(host), SearchEnginesResult.GetYahooResultNumByWebsite(host),
                SearchEnginesResult.GetYahooResultNumByLinks(host), SearchEnginesResult.GetBingResultNumByWebsite(host),
                SearchEnginesResult.GetBingResultNumByLinks(host), SearchEnginesResult.GetRestultByUrl(host),
            };
            Assert.Equal("12,680 342 12,680 12,680 342 12,680 342 12,680 342 12,680 342 12,680 342 12,680", string.Join(" ", counts.Select(c => c.Trim())));
            Assert.Equal("12,680 342", string.Join(" ", SearchEnginesResult.GetRestult(host).Take(2).Select(c => c.Trim())));
        }

        [Fact]
        public void SearchEnginesAnswerZeroForAnUnknownSiteAndForAFailedPage()
        {
            Assert.Equal("0", SearchEnginesResult.GetSogouResultNumByWebsite("www.unknown-site.example"));
            Assert.Equal("0", SearchEnginesResult.GetBaiDuResultNumByLinks("http://www.unknown-site.example/"));
            // Baidu's page for a host with no pages has the paging paragraph but no count.
            Assert.Equal("0", SearchEnginesResult.GetBaiDuResultNumByWebsite("www.unknown-site.example"));
            Assert.Equal("0", SearchEnginesResult.GetBaiDuResultNumByLinks(Baidu + "domain%3Awww.unknown-site.example"));
            Assert.Equal("0", SearchEnginesResult.GetGoogleResultNumByLinks(Baidu + "domain%3Awww.unknown-site.example"));
            Assert.Null(SearchEnginesResult.GetRestult("www.unknown-site.example"));
            Assert.Equal("-", DomainWhois.GetWhoisRegTime("www.unknown-site.example"));
            Assert.Equal("", IPHelper.GetServerIP("www.unknown-site.example"));
        }

        [Fact]
        public void DirectoryWhoisServerIpAndVersion()
        {
            Assert.Contains("1", SearchEnginesResult.GetDOMZResultNumByLinks("www.kjfilter.example"));
            Assert.Equal("2006-05-18", DomainWhois.GetWhoisRegTime("www.kjfilter.example").Trim());
            Assert.Equal("192.0.2.12", IPHelper.GetServerIP("www.lvyuan-water.example"));
            Assert.Equal("2.6.1", SEO.Utility.Download.GetNewVersion().Trim());
        }

        [Fact]
        public void PaidListingsAreStoredOncePerPhone()
        {
            var ad = new AdBaidu();
            ad.AccordingURLGetResultList(Baidu + "净水器", Container, "<div id=\"rs\">", rb, "净水器", "百度");
            var dal = new InformationDAL();
            Assert.True(dal.CheckInformationIsExist("0755-26781234"));
            Assert.True(dal.CheckInformationIsExist("021-58963321"));
            int next = dal.GetAutoAddNum();
            ad.AccordingURLGetResultList(Baidu + "净水器", Container, "<div id=\"rs\">", rb, "净水器", "百度");
            Assert.Equal(next, dal.GetAutoAddNum());

            // The e-mail comes from the company page as published, though the page's "contact" is read as 联系我们.
            ad.AccordingURLGetResultList(Baidu + "普洱茶", Container, "<div id=\"rs\">", rb, "普洱茶", "百度");
            Assert.Contains("contact@puer-house.example", CSDBSQLiteHelper.GetTable("select company_email from Information")
                .Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void RelatedKeywordsAreStored()
        {
            new RelationKeywordsBaidu().AccordingURLGetResultList(Baidu + "空气净化器&ie=utf-8", "<div id=\"rs\">", "</table></div>", rb, "空气净化器");
            var dal = new RelationKeywordsDAL();
            Assert.True(dal.CheckRelationKeywordsIsExist("家用空气净化器"));
            Assert.True(dal.CheckRelationKeywordsIsExist("空气净化器品牌"));
            Assert.False(dal.CheckRelationKeywordsIsExist("空气净化器"));
        }

        [Fact]
        public void ProxiesWithANumericPortAreStored()
        {
            int logged = Support.ErrorLog().Length;
            new CatchProxy().AccordingURLGetResultList("http://www.proxy-list.example/", "<table id=\"proxylist\">", "</table>", rb, "");
            var dal = new ProxyDAL();
            Assert.True(dal.CheckProxyIPIsExist("203.0.113.5"));
            Assert.True(dal.CheckProxyIPIsExist("203.0.113.17"));
            Assert.False(dal.CheckProxyIPIsExist("203.0.113.29"));
            Assert.DoesNotContain("匹配失败", Support.ErrorLog().Substring(logged));
        }

        static string[] Emails(System.Action spider)
        {
            ESDBHelper.ExecuteSql("delete from Emails");
            spider();
            return ESDBHelper.GetTable("select email_address, keywords from Emails order by email_id").Rows.Cast<System.Data.DataRow>()
                .Select(r => r[0] + " " + r[1]).ToArray();
        }

        [Fact]
        public void EmailSpidersStoreEachAddressOnce()
        {
            Assert.Equal(new[] { "support@fxbroker-one.example soso", "kefu@fxbroker-two.example soso" },
                Emails(() => ESSoso.AccordingURLGetNewsList("http://www.soso.com/q?w=外汇", "<ol>", "</ol>", rb, "1", "2", "soso", 1, "gb2312", false)));
            Assert.Equal(new[] { "sales@kjfilter.example sogou", "info@lvyuan-water.example sogou" },
                Emails(() => ESSogou.AccordingURLGetNewsList("http://www.sogou.com/web?query=净水器", "<div class=\"results\">", "</body>", rb, "1", "2", "sogou", 1, "gb2312", false)));
            Assert.Equal(new[] { "sales@kjfilter.example google", "service@anjia-home.example google" },
                Emails(() => ESGoogle.AccordingURLGetNewsList("http://ajax.googleapis.com/ajax/services/search/web?v=1.0&q=家用空气净化器", "", "", rb, "1", "2", "google", 1, "utf-8", false)));
            Assert.Equal(new[] { "support@fxbroker-one.example 外汇通经纪商", "kefu@fxbroker-two.example 外汇通经纪商" },
                Emails(() => ESForex.AccordingURLGetNewsList("http://www.forex-brokers.example/", "<ul class=\"brokers\">", "</ul>", rb, "1", "2", "forex", 1, "utf-8")));
            ESEmails.InsertEmails("Sales@KJFilter.example", "manual", "http://www.kjfilter.example/", false);
            ESSoso.AccordingURLGetNewsList("http://www.soso.com/q?w=外汇", "<ol>", "</ol>", rb, "1", "2", "soso", 1, "gb2312", false);
            Assert.Equal(3, ESDBHelper.GetTable("select * from Emails").Rows.Count);
            Assert.True(new ESEmailsDAL().CheckEmailAddressIsExist("sales@kjfilter.example"));
        }

        [Fact]
        public void EmailSpidersHandEveryAddressToTheApiFileOfTheUser()
        {
            SEO.Utility.PublicValue.SaveNewsValue(EDMDBHelper.strEDMEMailsConn);
            SEO.Utility.PublicValue.SavePublicValue("1");
            ESEmails.iNum = 0;
            Emails(() => ESSoso.AccordingURLGetNewsList("http://www.soso.com/q?w=外汇", "<ol>", "</ol>", rb, "1", "2", "soso", 1, "gb2312", true));
            int group = ESEmails.APIGetMaxGroupID();
            Assert.True(EDMSQLITEEmails.CheckMailEmailsIsExist("support@fxbroker-one.example", group));
            Assert.True(EDMSQLITEEmails.CheckMailEmailsIsExist("kefu@fxbroker-two.example", group));
        }
    }
}
