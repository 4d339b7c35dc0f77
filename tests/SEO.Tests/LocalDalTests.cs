using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using SEO.DAL;
using SEO.DBSqlHelp;
using SEO.Model;
using Xunit;

namespace SEO.Tests
{
    /// <summary>The SQLite DAL on data files made fresh under the test folder's data\.</summary>
    public class LocalDalTests
    {
        public LocalDalTests() { Support.Init(); }

        [Fact]
        public void EachLocalHelperOpensAgainAfterAReaderThatFailed()
        {
            var helpers = new (Func<string, SQLiteDataReader> ExReader, Func<string, DataTable> GetTable)[]
            {
                (DBSQLiteHelper.ExReader, DBSQLiteHelper.GetTable), (KADBSQLiteHelper.ExReader, KADBSQLiteHelper.GetTable),
                (ProxyDBSQLiteHelper.ExReader, ProxyDBSQLiteHelper.GetTable), (CSDBSQLiteHelper.ExReader, CSDBSQLiteHelper.GetTable),
                (ESDBHelper.ExReader, ESDBHelper.GetTable),
            };
            foreach (var helper in helpers)
            {
                Assert.Null(helper.ExReader("select * from NoSuchTable"));
                Assert.Single(helper.GetTable("select 1").Rows);
            }
        }

        [Fact]
        public void KeywordsAreAddedRenamedAndDeleted()
        {
            var dal = new KeywordsDAL();
            Assert.Equal(1, dal.InsertKeywordsDAL(new Keywords { KeyID = 101, KeyName = "净水器" }));
            Assert.Equal(1, dal.InsertKeywordsDAL(new Keywords { KeyID = 102, KeyName = "O'Brien" }));
            Assert.Equal(-1, dal.InsertKeywordsDAL(new Keywords { KeyID = 101, KeyName = "twice" }));
            Assert.Equal(1, dal.UpdateKeywordsDAL(new Keywords { KeyID = 101, KeyName = "空气净化器" }));
            Assert.Equal(new[] { "空气净化器", "O'Brien" }, dal.GetAllKeywordsDAL().Where(k => k.KeyID > 100).Select(k => k.KeyName));
            Assert.Equal(1, dal.DeleteKeywordsDAL("delete from Keywords where key_id=102"));
            Assert.Single(dal.GetKeywordsByWhereDAL("select * from Keywords where key_id>100"));
        }

        [Fact]
        public void KeywordRanksAreAddedUpdatedAndFoundByUrl()
        {
            var dal = new KeywordsRankDAL();
            int id = dal.GetAutoAddNum();
            dal.InsertKeywordsRankDAL(new KeywordsRank { RankID = id, KeyName = "净水器", RankNum = 1, WebUrl = "www.a.example", SEType = "baidu", CachedDate = "2026-12-01", IndustryID = 3 });
            Assert.Equal(id + 1, dal.GetAutoAddNum());
            dal.InsertKeywordsRankDAL(new KeywordsRank { RankID = id + 1, KeyName = "净水器", RankNum = 2, WebUrl = "www.b.example", SEType = "baidu", CachedDate = "2026-12-01", IndustryID = 3 });
            Assert.Equal(1, dal.UpdateKeywordsRankDAL(new KeywordsRank { RankID = id, PR = 5, AlexaRank = 900, BaiduResult = 12680, DomainKeyword = 1, DomainRegTime = "2006-05-18", ServerIP = "192.0.2.11" }));
            Assert.Equal(id, dal.GetKeywordsRankByWhereDAL("select * from KeywordsRank where google_pr=5 and baidu_result=12680 and domain_keyword=1").Single().RankID);
            Assert.True(dal.CheckKeywordsRankIsExist("www.b.example"));
            Assert.False(dal.CheckKeywordsRankIsExist("www.c.example"));
            Assert.Equal(new[] { 1, 2 }, dal.GetAllKeywordsRankDAL().Where(r => r.RankID >= id).Select(r => r.RankNum));
        }

        [Fact]
        public void EmailSearchKeywordsAreMarkedCaught()
        {
            var dal = new ESKeywordsDAL();
            int id = dal.GetAutoAddNum();
            dal.InsertESKeywordsDAL(new ESKeywords { KeyID = id, KeyName = "外汇" });
            dal.InsertESKeywordsDAL(new ESKeywords { KeyID = dal.GetAutoAddNum(), KeyName = "黄金" });
            Assert.True(dal.CheckEmailAddressIsExist("外汇"));
            Assert.False(dal.CheckEmailAddressIsExist("白银"));
            dal.UpdateKeywordsStatus("黄金");
            Assert.Equal(new[] { "外汇", "黄金" }, dal.GetESKeywordsByWhereDAL("select * from Keywords where catch_status=1 or key_id=" + id).Select(k => k.KeyName).OrderBy(n => n == "黄金"));
            Assert.Equal("1", dal.GetAllESKeywordsDAL().Single(k => k.KeyName == "黄金").CatchStatus);
        }

        [Fact]
        public void LocalSendListIsImportedMarkedAndCleared()
        {
            EDMSQLITEEmails.DeleteAllEmails("7");
            EDMSQLITEEmails.InsertEMails("a@x.example", 1, 7);
            EDMSQLITEEmails.InsertEMails("b@x.example", 1, 7);
            Assert.True(EDMSQLITEEmails.CheckMailEmailsIsExist("a@x.example", 7));
            Assert.False(EDMSQLITEEmails.CheckMailEmailsIsExist("a@x.example", 8));
            int first = EDMSQLITEEmails.GetAutoAddNum() - 2;
            EDMSQLITEEmails.UpdateEmailStatus(first);
            Assert.Equal(1, EDMSQLITEEmails.CountEmailNum("where group_id=7 and post_status=1"));
            Assert.Equal("1\tb@x.example\r\n", new EDMSQLITEEmails().ExportEDMMailsForTxt("where post_status=0 and group_id=7"));
            EDMSQLITEEmails.UpdateEmailStatus();
            EDMSQLITEEmails.DeleteEmails(first.ToString());
            Assert.Equal(1, EDMSQLITEEmails.CountEmailNum("where group_id=7 and post_status=0"));
        }

        [Fact]
        public void ContentsAndSmtpsRotateAfterTheirTableIsMade()
        {
            EDMSQLITEContent.CheckEmailContentIsExist();
            Assert.True(EDMSQLITEContent.CheckEmailContentIsExist());
            EDMSQLITEContent.DeleteAllEmailContent();
            EDMSQLITEContent.InsertContent("11", "t1", "c1", "1");
            EDMSQLITEContent.InsertContent("12", "t2", "c2", "1");
            EDMSQLITEContent.UpdateAllEmailContentStatus("0");
            Assert.Equal(2, EDMSQLITEContent.GetCountContentAmount());
            EDMSQLITEContent.UpdateEmailContentStatus("1", EDMSQLITEContent.GetAutoAddNum() - 1);
            // One unused content left: every content is unused again.
            Assert.Equal(2, EDMSQLITEContent.GetCountContentAmount());
            Assert.Equal(2, EDMSQLITEContent.CountAllContentAmount());

            EDMSQLITESmtp.CheckSmtpsIsExist();
            Assert.True(EDMSQLITESmtp.CheckSmtpsIsExist());
            EDMSQLITESmtp.DeleteAllSMTP();
            EDMSQLITESmtp.InsertSMTP("a@x.example", "smtp.x.example", "a", "p", "1");
            EDMSQLITESmtp.InsertSMTP("b@x.example", "smtp.x.example", "b", "p", "2");
            EDMSQLITESmtp.InsertSMTP("c@x.example", "smtp.x.example", "c", "p", "3");
            EDMSQLITESmtp.UpdateAllSMTPStatus("0");
            EDMSQLITESmtp.UpdateSMTPStatus("1", EDMSQLITESmtp.GetAutoAddNum() - 1);
            Assert.Equal(2, EDMSQLITESmtp.GetCountSMTPAmount());
            Assert.Equal(3, EDMSQLITESmtp.CountAllSMTPStatus());
        }

        [Fact]
        public void SendLogIsCountedPerDay()
        {
            EDMSQLITEPostLog.DeletePostLog();
            Assert.Equal("0\t发送日期\t发送总数\t成功\t失败\r\n", EDMSQLITEPostLog.ExportPostLogForTxt());
            EDMSQLITEPostLog.InsertPostLog2("a@x.example", "email_success", "ok", "2026-12-01 09:30:00");
            EDMSQLITEPostLog.InsertPostLog2("b@x.example", "email_fail", "550", "2026-12-01 10:00:00");
            EDMSQLITEPostLog.InsertPostLog2("c@x.example", "email_success", "ok", "2026-12-02 08:00:00");
            EDMSQLITEPostLog.InsertPostLog2("d@x.example", "email_success", "ok", "not a date");
            Assert.Equal(1, EDMSQLITEPostLog.GetPostCountNum("2026-12-01", "email_fail"));
            Assert.Equal("0\t发送日期\t发送总数\t成功\t失败\r\n1\t2026-12-01\t2\t1\t1\r\n2\t2026-12-02\t1\t1\t0\r\n", EDMSQLITEPostLog.ExportPostLogForTxt());
        }
    }
}
