using SEO.DBSqlHelp;
using SEO.Model;

namespace SEO.DAL
{
    /// <summary>
    /// 采集到的推广信息（CSpider.db 的 Information 表）
    /// </summary>
    public class InformationDAL
    {
        public int InsertInformationDAL(Information model)
        {
            return LocalData.Insert(CSDBSQLiteHelper.ConnectionSQLite(), "Information", "se_id", model.SEID, "key_name", model.KeyName,
                "se_type", model.SEType, "info_title", model.InfoTitle, "info_content", model.InfoContent, "position", model.Position,
                "web_url", model.WebUrl, "phone_result", model.PhoneResult, "company_name", model.CompanyName,
                "company_phone", model.CompanyPhone, "company_email", model.CompanyEmail, "contact_us", model.ContactUs);
        }

        public int GetAutoAddNum()
        {
            return LocalData.GetAutoAddNum(CSDBSQLiteHelper.ConnectionSQLite(), "Information", "se_id");
        }

        /// <summary>
        /// 检测电话号码是否已采集
        /// </summary>
        public bool CheckInformationIsExist(string strPhones)
        {
            return LocalData.IsExist(CSDBSQLiteHelper.ConnectionSQLite(), "Information", "phone_result", strPhones);
        }
    }
}
