/*
 * Holds one keyword with an id, a name and a CatchStatus string. The fields have no initializers,
 * so the id starts at zero and the name and status start null.
 */
#region


#endregion

namespace SEO.Model
{
    public class ESKeywords
    {
        private int iKeyID;

        private string strKeyName;
        private string strCatchStatus;

        public int KeyID
        {
            get { return iKeyID; }
            set { iKeyID = value; }
        }

        public string KeyName
        {
            get { return strKeyName; }
            set { strKeyName = value; }
        }

        public string CatchStatus
        {
            get { return strCatchStatus; }
            set { strCatchStatus = value; }
        }
    }
}
