using SEO.DBSqlHelp;
using SEO.Model;

namespace SEO.DAL
{
    /// <summary>
    /// 采集到的Email（emails.db 的 Emails 表）
    /// </summary>
    public class ESEmailsDAL
    {
        public int InsertESEmailsDAL(ESEmails model)
        {
            return LocalData.Insert(ESDBHelper.ConnectionEmailSearch(), "Emails", "email_id", model.EmailID, "email_address", model.EmailAddress,
                "keywords", model.Keywords, "catch_time", model.CatchTime, "email_source", model.EmailSource, "web_name", model.WebName);
        }

        public int GetAutoAddNum()
        {
            return LocalData.GetAutoAddNum(ESDBHelper.ConnectionEmailSearch(), "Emails", "email_id");
        }

        public bool CheckEmailAddressIsExist(string strEmail)
        {
            return LocalData.IsExist(ESDBHelper.ConnectionEmailSearch(), "Emails", "email_address", strEmail);
        }
    }
}
