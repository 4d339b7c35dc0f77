/*
 * Stores one contact record found in search results for a keyword and engine. It keeps the result
 * title, content, position and URL, a phone result, and the company name, phone, email and contact
 * text. No field has an initializer, so a new instance has SEID zero and every string null.
 */
#region


#endregion

namespace SEO.Model
{
    public class Information
    {
        /// <summary>
        ///   Information
        /// </summary>
        private int iSEID;
        private string strKeyName;
        private string strSEType;
        private string strInfoTitle;
        private string strInfoContent;
        /// <summary>
        /// Position is a string, not a number, so ordering results by it compares text unless a
        /// caller converts it first.
        /// </summary>
        private string strPosition;
        private string strWebUrl;
        /// <summary>
        /// PhoneResult and CompanyPhone are separate strings, and setting one never fills the
        /// other.
        /// </summary>
        private string strPhoneResult;
        private string strCompanyName;
        private string strCompanyPhone;
        /// <summary>
        /// CompanyEmail is not validated, so any text, including an empty string, is kept as set.
        /// </summary>
        private string strCompanyEmail;
        private string strContactUs;

        public int SEID
        {
            get { return iSEID; }
            set { iSEID = value; }
        }

        public string KeyName
        {
            get { return strKeyName; }
            set { strKeyName = value; }
        }

        public string SEType
        {
            get { return strSEType; }
            set { strSEType = value; }
        }

        public string InfoTitle
        {
            get { return strInfoTitle; }
            set { strInfoTitle = value; }
        }

        public string InfoContent
        {
            get { return strInfoContent; }
            set { strInfoContent = value; }
        }

        public string Position
        {
            get { return strPosition; }
            set { strPosition = value; }
        }

        public string WebUrl
        {
            get { return strWebUrl; }
            set { strWebUrl = value; }
        }

        public string PhoneResult
        {
            get { return strPhoneResult; }
            set { strPhoneResult = value; }
        }

        public string CompanyName
        {
            get { return strCompanyName; }
            set { strCompanyName = value; }
        }

        public string CompanyPhone
        {
            get { return strCompanyPhone; }
            set { strCompanyPhone = value; }
        }

        public string CompanyEmail
        {
            get { return strCompanyEmail; }
            set { strCompanyEmail = value; }
        }

        public string ContactUs
        {
            get { return strContactUs; }
            set { strContactUs = value; }
        }
    }
}
