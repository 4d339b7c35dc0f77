/*
 * Stores one contact record found in search results for a keyword and engine. It keeps the result
 * title, content, position and URL, a phone result, and the company name, phone, email and contact
 * text. No field has an initializer, so a new instance has SEID zero and every string null.
 */
namespace SEO.Model
{
    /// <summary>
    /// Collected search result with contact details. Every field starts at its default, null for
    /// all the strings.
    /// </summary>
    public partial class Information
    {
        //自增ID
        /// <summary>
        ///   Information
        /// </summary>
        private int iSEID;
        //关键词名称
        private string strKeyName;
        //搜索引擎类型
        private string strSEType;
        //信息标题
        private string strInfoTitle;
        //信息内容
        private string strInfoContent;
        //搜索引擎排名
        /// <summary>
        /// Position is a string, not a number, so ordering results by it compares text unless a
        /// caller converts it first.
        /// </summary>
        private string strPosition;
        //信息URL
        private string strWebUrl;
        //电话号码
        /// <summary>
        /// PhoneResult and CompanyPhone are separate strings, and setting one never fills the
        /// other.
        /// </summary>
        private string strPhoneResult;
        //公司名称
        private string strCompanyName;
        //公司电话
        private string strCompanyPhone;
        //公司Email
        /// <summary>
        /// CompanyEmail is not validated, so any text, including an empty string, is kept as set.
        /// </summary>
        private string strCompanyEmail;
        //联系方式
        private string strContactUs;

        /// <summary>
        /// 自增ID
        /// </summary>
        public int SEID
        {
            get { return iSEID; }
            set { iSEID = value; }
        }

        /// <summary>
        /// 关键词名称
        /// </summary>
        public string KeyName
        {
            get { return strKeyName; }
            set { strKeyName = value; }
        }

        /// <summary>
        /// 搜索引擎类型
        /// </summary>
        public string SEType
        {
            get { return strSEType; }
            set { strSEType = value; }
        }

        /// <summary>
        /// 信息标题
        /// </summary>
        public string InfoTitle
        {
            get { return strInfoTitle; }
            set { strInfoTitle = value; }
        }

        /// <summary>
        /// 信息内容
        /// </summary>
        public string InfoContent
        {
            get { return strInfoContent; }
            set { strInfoContent = value; }
        }

        /// <summary>
        /// 搜索引擎排名
        /// </summary>
        public string Position
        {
            // Rank is held as a string, so sorting compares text. For example, "10" sorts before
            // "9".
            get { return strPosition; }
            set { strPosition = value; }
        }

        /// <summary>
        /// 信息URL
        /// </summary>
        public string WebUrl
        {
            get { return strWebUrl; }
            set { strWebUrl = value; }
        }

        /// <summary>
        /// 电话号码
        /// </summary>
        public string PhoneResult
        {
            // Phone text pulled from the result, separate from CompanyPhone. Nothing here keeps
            // the two in step.
            get { return strPhoneResult; }
            set { strPhoneResult = value; }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get { return strCompanyName; }
            set { strCompanyName = value; }
        }

        /// <summary>
        /// 公司电话
        /// </summary>
        public string CompanyPhone
        {
            get { return strCompanyPhone; }
            set { strCompanyPhone = value; }
        }

        /// <summary>
        /// 公司Email
        /// </summary>
        public string CompanyEmail
        {
            // Stored as given. Nothing here checks the address format.
            get { return strCompanyEmail; }
            set { strCompanyEmail = value; }
        }

        /// <summary>
        /// 联系方式
        /// </summary>
        public string ContactUs
        {
            // Free text for contact details. It may repeat the phone and e-mail fields above.
            get { return strContactUs; }
            set { strContactUs = value; }
        }
    }
}
