using System;
using System.Linq;
using System.Reflection;
using SEO.DAL;
using SEO.DBSqlHelp;
using SEO.Model;
using Xunit;

namespace SEO.Tests
{
    /// <summary>The SQL Server DAL against the stand-in on 127.0.0.1:1433 (started by tests/run).</summary>
    public class SqlServerDalTests
    {
        static readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        // EDMDBHelper also prepares the local files, so the data folder is reset before it is first used.
        public SqlServerDalTests() { Support.Init(); }

        [Fact]
        public void UsersAreAddedFoundAndRenamed()
        {
            var dal = new EDMUsersDAL();
            int next = dal.GetAutoAddNum();
            Assert.Equal(1, dal.InsertEDMUsersDAL(new EDMUsers { UserName = "ann" + Tag, UserPassword = "p'1", StartDate = "2026-12-01", DayNum = 30 }));
            Assert.Equal(1, dal.InsertEDMUsersDAL(new EDMUsers { UserName = "bob" + Tag, UserPassword = "p2", StartDate = "2026-12-02", DayNum = 7 }));
            int annId = dal.CheckUsersIsExist("ann" + Tag);
            Assert.Equal(next, annId);
            Assert.Equal("p'1", dal.GetAllEDMUsersDAL().Single(u => u.UserId == annId).UserPassword);
            Assert.Equal(1, dal.UpdateEDMUsersDAL(new EDMUsers { UserId = annId, UserName = "anna" + Tag, UserPassword = "p3", StartDate = "2026-12-01", DayNum = 60 }));
            Assert.Equal(60, dal.GetEDMUsersByWhereDAL("select * from EDMUsers where user_name='anna" + Tag + "'").Single().DayNum);
            Assert.Equal(0, dal.CheckUsersIsExist("nobody" + Tag));
        }

        [Fact]
        public void MailGroupsAndTheirAddresses()
        {
            var groups = new EDMMailGroupDAL();
            groups.InsertEDMMailGroupDAL(new EDMMailGroup { GroupName = "g1" + Tag, GroupNum = 0, UserId = 5 });
            groups.InsertEDMMailGroupDAL(new EDMMailGroup { GroupName = "g2" + Tag, GroupNum = 0, UserId = 5 });
            Assert.True(groups.CheckMailGroupIsExist("g1" + Tag));
            int id = groups.GetMailGroupIDByGroupName("g1" + Tag, "5");
            Assert.Equal(1, groups.UpdateEDMMailGroupDAL(new EDMMailGroup { GroupName = "g1" + Tag, GroupNum = 2, UserId = 5 }));
            Assert.Equal(1, groups.UpdateEDMMailGroupNewDAL(new EDMMailGroup { GroupId = id, GroupName = "g1x" + Tag, PostStatus = "1" }));
            EDMMailGroup g = groups.GetAllEDMMailGroupDAL().Single(x => x.GroupId == id);
            Assert.Equal(new object[] { "g1x" + Tag, 2, "1" }, new object[] { g.GroupName, g.GroupNum, g.PostStatus });
            Assert.Equal(1, groups.GetMailGroupIDByGroupName("missing" + Tag, "5"));

            var mails = new EDMMailsDAL();
            mails.InsertEDMMailsDAL(new EDMMails { MailEmail = "a@" + Tag + ".example", UserId = 5, GroupID = id });
            mails.InsertEDMMailsDAL(new EDMMails { MailEmail = "b@" + Tag + ".example", UserId = 5, GroupID = id });
            Assert.True(mails.CheckMailIsExist("a@" + Tag + ".example", "5", id.ToString()));
            Assert.False(mails.CheckMailIsExist("a@" + Tag + ".example", "6", id.ToString()));
            var list = mails.GetEDMMailsByWhereDAL("select * from EDMMails where group_id=" + id);
            Assert.Equal(2, list.Count);
            Assert.Equal(1, mails.UpdateEDMMailsDAL(new EDMMails { MailId = list[0].MailId, PostStatus = "1" }));
            Assert.Equal("1", mails.GetAllEDMMailsDAL().Single(m => m.MailId == list[0].MailId).PostStatus);
            Assert.True(mails.UpdateAllEDMMailsPostStatusBLL() >= 2);
            Assert.Equal(1, mails.DeleteEDMMailsDAL("delete from EDMMails where mail_id=" + list[1].MailId));
        }

        [Fact]
        public void MailContentsSmtpsAndHistory()
        {
            var content = new EDMMailContentDAL();
            content.InsertEDMMailContentDAL(new EDMMailContent { MailTitle = "t1" + Tag, MailContent = "body 1", MailAttachment = "", UserId = 77, MailStatus = 1 });
            content.InsertEDMMailContentDAL(new EDMMailContent { MailTitle = "t2" + Tag, MailContent = "body 2", MailAttachment = "", UserId = 77, MailStatus = 0 });
            Assert.True(content.CheckMailContentIsExist("t2" + Tag));
            Assert.Contains("t1" + Tag + "\r\nbody 1", content.ExportEDMContentForTxt("77"));
            int id = content.GetEDMMailContentByWhereDAL("select * from EDMMailContent where mail_title='t1" + Tag + "'").Single().ContentId;
            Assert.Equal(1, content.UpdateEDMMailContentNewDAL(new EDMMailContent { ContentId = id, MailTitle = "t1" + Tag, MailContent = "new", MailStatus = 0 }));
            Assert.Equal(1, content.UpdateEDMMailContentPostStatusDAL("1", id.ToString()));
            Assert.Equal(1, content.GetAllEDMMailContentDAL().Single(c => c.ContentId == id).MailStatus);

            var smtp = new EDMSmtpDAL();
            smtp.InsertEDMSmtpDAL(new EDMSmtp { EmailAddress = "s1@" + Tag, SmtpServer = "smtp.a", EmailUsername = "u1", EmailPassword = "x", SmtpCredential = "", IsSsl = 1, IsOk = 1, UserId = 78 });
            smtp.InsertEDMSmtpDAL(new EDMSmtp { EmailAddress = "s2@" + Tag, SmtpServer = "smtp.b", EmailUsername = "u2", EmailPassword = "y", SmtpCredential = "", IsSsl = 0, IsOk = 1, UserId = 78 });
            var mine = smtp.GetEDMSmtpByWhereDAL("select * from EDMSmtp where user_id=78");
            Assert.Equal(new[] { "smtp.a", "smtp.b" }, mine.Select(s => s.SmtpServer).ToArray());
            Assert.Equal(1, smtp.UpdateEDMSmtpDALStatusDAL(mine[0].SmtpId.ToString(), "0"));
            Assert.Equal(0, smtp.GetAllEDMSmtpDAL().Single(s => s.SmtpId == mine[0].SmtpId).IsOk);
            Assert.Equal(1, smtp.DeleteEDMSmtpByID(mine[1].SmtpId.ToString()));
            Assert.Contains("s1@" + Tag, smtp.ExportEDMSMTPForTxt("78"));

            var history = new EDMMailHistoryDAL();
            int hid = new Random().Next(100000, 900000);
            Assert.Equal(1, history.InsertEDMMailHistoryDAL(new EDMMailHistory { HistoryId = hid, SuccessNum = 3, FailNum = 1, InvalidNum = 0, AddDate = "2026-12-23", UserId = 78 }));
            Assert.Equal(1, history.UpdateEDMMailHistoryDAL(new EDMMailHistory { HistoryId = hid, SuccessNum = 5, FailNum = 1, InvalidNum = 2, AddDate = "2026-12-23", UserId = 78 }));
            Assert.Equal(5, history.GetAllEDMMailHistoryDAL().Single(h => h.HistoryId == hid).SuccessNum);
            Assert.Equal(-1, history.InsertEDMMailHistoryDAL(new EDMMailHistory { HistoryId = hid, AddDate = "", UserId = 78 }));
        }

        [Fact]
        public void ReportsUnsubscribesAndArticles()
        {
            var report = new EDMMailReportDAL();
            report.InsertEDMMailReportDAL(new EDMMailReport { Md5Id = "m1" + Tag, UserId = 91, VisitType = "1", VisitTime = "2026-12-20 10:00:00", ClientUrl = "mail.163.com" });
            report.InsertEDMMailReportDAL(new EDMMailReport { Md5Id = "m2" + Tag, UserId = 91, VisitType = "1", VisitTime = "2026-12-20 18:30:00" });
            report.InsertEDMMailReportDAL(new EDMMailReport { Md5Id = "m3" + Tag, UserId = 91, VisitType = "1", VisitTime = "2026-12-22 09:00:00" });
            Assert.True(report.CheckIsExistGuidID("m1" + Tag, "1"));
            Assert.False(report.CheckIsExistGuidID("m1" + Tag, "2"));
            string export = report.ExportMailVisitForTxt("91", "1");
            Assert.Contains("1\t2026-12-20\t2", export);
            Assert.Contains("2\t2026-12-22\t1", export);
            int rid = report.GetEDMMailReportByWhereDAL("select * from EDMMailReport where md5_id='m1" + Tag + "'").Single().ReportId;
            Assert.Equal(1, report.UpdateEDMMailReportDAL(new EDMMailReport { ReportId = rid, UpdateReadtime = "2026-12-21", UpdateReadtimeMilli = 5 }));
            Assert.Equal(5, report.GetAllEDMMailReportDAL().Single(r => r.ReportId == rid).UpdateReadtimeMilli);

            var unsub = new EDMMailUnsubscribesDAL();
            unsub.InsertEDMUnsubscribesDAL(new EDMMailUnsubscribes { EmailAddress = "u1@" + Tag, UserId = 92, PostTime = "2026-12-01", ClientIp = "", ClientUrl = "" });
            unsub.InsertEDMUnsubscribesDAL(new EDMMailUnsubscribes { EmailAddress = "u2@" + Tag, UserId = 92, PostTime = "2026-12-02", ClientIp = "", ClientUrl = "" });
            var rows = unsub.GetEDMUnsubscribesByWhereDAL("select * from EDMUnsubscribes where user_id=92");
            Assert.Equal(DateTime.Today, rows[0].UnsubTime.Date);
            rows[0].EmailAddress = "u1x@" + Tag;
            Assert.Equal(1, unsub.UpdateEDMUnsubscribesDAL(rows[0]));
            Assert.Contains(unsub.GetAllEDMUnsubscribesDAL(), u => u.EmailAddress == "u1x@" + Tag);

            var articles = new ArticlesDAL();
            articles.InsertArticlesDAL(new Articles { ArticleTitle = "a1" + Tag, ArticleAuthor = "me", ArticleType = "seo", ArticleContent = "x", PostStatus = 1 });
            articles.InsertArticlesDAL(new Articles { ArticleTitle = "a2" + Tag, ArticleAuthor = "me", ArticleType = "seo", ArticleContent = "y", PostStatus = 0 });
            Articles a = articles.GetArticlesByWhereDAL("select * from Articles where article_title='a1" + Tag + "'").Single();
            Assert.Equal(1, articles.UpdateArticlesDAL(a));
            Assert.Equal(1, articles.GetAllArticlesDAL().Single(x => x.ArticleId == a.ArticleId).ClickNum);
        }

        [Fact]
        public void ADownServerGivesEmptyResultsAndALoggedError()
        {
            FieldInfo field = typeof(EDMDBHelper).GetField("strServerConn", BindingFlags.NonPublic | BindingFlags.Static);
            object saved = field.GetValue(null);
            try
            {
                field.SetValue(null, "server=127.0.0.1,1;uid=sa;pwd=sa;database=EDM;Connect Timeout=2");
                Assert.Empty(new EDMUsersDAL().GetAllEDMUsersDAL());
                Assert.False(new EDMMailsDAL().CheckMailIsExist("a@b.c", "1", "1"));
                Assert.Contains("绑定EDMUsers", Support.ErrorLog());
            }
            finally { field.SetValue(null, saved); }
        }
    }
}
