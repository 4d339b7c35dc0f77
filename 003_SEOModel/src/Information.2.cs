namespace SEO.Model
{
    /// <summary>
    /// Collected search result with contact details. Every field starts at its default, null for
    /// all the strings.
    /// </summary>
    public class Information
    {
        //自增ID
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
        private string strPosition;
        //信息URL
        private string strWebUrl;
        //电话号码
        private string strPhoneResult;
        //公司名称
        private string strCompanyName;
        //公司电话
        private string strCompanyPhone;
        //公司Email
        private string strCompanyEmail;
        //联系方式
        private string strContactUs;
        
        /// <summary>
        /// 自增ID
        /// </summary>
        public int SEID
        {
            set{ iSEID = value;}
            get{ return iSEID;}
        }
        /// <summary>
        /// 关键词名称
        /// </summary>
        public string KeyName
        {
            set{ strKeyName = value;}
            get{ return strKeyName;}
        }
        /// <summary>
        /// 搜索引擎类型
        /// </summary>
        public string SEType
        {
            set{ strSEType = value;}
            get{ return strSEType;}
        }
        /// <summary>
        /// 信息标题
        /// </summary>
        public string InfoTitle
        {
            set{ strInfoTitle = value;}
            get{ return strInfoTitle;}
        }
        /// <summary>
        /// 信息内容
        /// </summary>
        public string InfoContent
        {
            set{ strInfoContent = value;}
            get{ return strInfoContent;}
        }
        /// <summary>
        /// 搜索引擎排名
        /// </summary>
        public string Position
        {
            // Rank is held as a string, so sorting compares text. For example, "10" sorts before
            // "9".
            set{ strPosition = value;}
            get{ return strPosition;}
        }
        /// <summary>
        /// 信息URL
        /// </summary>
        public string WebUrl
        {
            set{ strWebUrl = value;}
            get{ return strWebUrl;}
        }
        /// <summary>
        /// 电话号码
        /// </summary>
        public string PhoneResult
        {
            // Phone text pulled from the result, separate from CompanyPhone. Nothing here keeps
            // the two in step.
            set{ strPhoneResult = value;}
            get{ return strPhoneResult;}
        }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            set{ strCompanyName = value;}
            get{ return strCompanyName;}
        }
        /// <summary>
        /// 公司电话
        /// </summary>
        public string CompanyPhone
        {
            set{ strCompanyPhone = value;}
            get{ return strCompanyPhone;}
        }
        /// <summary>
        /// 公司Email
        /// </summary>
        public string CompanyEmail
        {
            // Stored as given. Nothing here checks the address format.
            set{ strCompanyEmail = value;}
            get{ return strCompanyEmail;}
        }
        /// <summary>
        /// 联系方式
        /// </summary>
        public string ContactUs
        {
            // Free text for contact details. It may repeat the phone and e-mail fields above.
            set{ strContactUs = value;}
            get{ return strContactUs;}
        }
    }
}
