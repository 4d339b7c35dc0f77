/*
 * Stores one keyword with an id, a name and an int IsCatch value, all plain pass-through
 * properties.
 */
#region


#endregion

namespace SEO.Model
{
    public class RelationKeywords
    {
        /// <summary>
        ///   RelationKeywords
        /// </summary>
        private int iKeyID;

        private string strKeyName;
        /// <summary>
        /// IsCatch is an int that starts at 0; any number is accepted, and its meaning is left to
        /// callers.
        /// </summary>
        private int iIsCatch;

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

        public int IsCatch
        {
            get { return iIsCatch; }
            set { iIsCatch = value; }
        }
    }
}
