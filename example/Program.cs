using System;
using System.Linq;
using System.Windows.Forms;
using SEO.DAL;
using SEO.Model;
using SEO.Spider;

namespace SEO.Example
{
    /// <summary>Adds an EDM mail group and address (SQL Server), a keyword (local SQLite), then ranks the keyword on Baidu.</summary>
    static class Program
    {
        static void Main()
        {
            var groups = new EDMMailGroupDAL();
            if (!groups.CheckMailGroupIsExist("customers"))
                groups.InsertEDMMailGroupDAL(new EDMMailGroup { GroupName = "customers", GroupNum = 1, UserId = 1 });
            int groupId = groups.GetMailGroupIDByGroupName("customers", "1");
            var mails = new EDMMailsDAL();
            if (!mails.CheckMailIsExist("sales@kjfilter.example", "1", groupId.ToString()))
                mails.InsertEDMMailsDAL(new EDMMails { MailEmail = "sales@kjfilter.example", UserId = 1, GroupID = groupId });
            foreach (EDMMailGroup g in groups.GetAllEDMMailGroupDAL())
                Console.WriteLine("mail group " + g.GroupId + ": " + g.GroupName);
            foreach (EDMMails m in mails.GetAllEDMMailsDAL().Where(m => m.GroupID == groupId))
                Console.WriteLine("  address " + m.MailEmail);

            var keywords = new KeywordsDAL();
            var stored = keywords.GetAllKeywordsDAL();
            if (!stored.Any(k => k.KeyName == "净水器"))
                keywords.InsertKeywordsDAL(new Keywords { KeyID = stored.Count + 1, KeyName = "净水器" });
            foreach (Keywords k in keywords.GetAllKeywordsDAL())
                Console.WriteLine("keyword " + k.KeyID + ": " + k.KeyName);

            new BaiduResult().AccordingURLGetResultList("http://www.baidu.com/s?wd=净水器", "<div id=\"container\">", "</div>", new RichTextBox(), "净水器");
            foreach (KeywordsRank r in new KeywordsRankDAL().GetAllKeywordsRankDAL().Where(r => r.KeyName == "净水器").OrderBy(r => r.RankID))
                Console.WriteLine("  Baidu rank " + r.RankNum + ": " + r.WebUrl);
        }
    }
}
