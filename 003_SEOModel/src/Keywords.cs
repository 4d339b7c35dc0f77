/*
 * Holds one tracked keyword as an id and name pair; a new instance has id zero and a null name.
 */
#region


#endregion

namespace SEO.Model
{
    public class Keywords
    {
        private int iKeyID;

        private string strKeyName;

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
    }
}
