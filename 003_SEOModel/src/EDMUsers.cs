/*
 * Carries one email-module user's id, name, password, start date and day count, each behind a
 * pass-through property inside a single region.
 */
namespace SEO.Model
{
    public class EDMUsers
    {
        #region 属性

        /// <summary>
        ///     UserID
        /// </summary>
        private int m_UserId;

        /// <summary>
        ///     UserName
        /// </summary>
        private string m_UserName;

        /// <summary>
        ///     UserPassword
        /// </summary>
        private string m_UserPassword;

        /// <summary>
        ///     StartDate
        /// </summary>
        private string m_StartDate;

        /// <summary>
        ///     DayNum
        /// </summary>
        private int m_DayNum;

        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }

        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        /// <summary>
        /// UserPassword is stored and returned exactly as set; this class does no hashing or
        /// comparison.
        /// </summary>
        public string UserPassword
        {
            get { return m_UserPassword; }
            set { m_UserPassword = value; }
        }

        /// <summary>
        /// StartDate is a string and DayNum is an int, and nothing here combines them into an end
        /// date, so any such arithmetic happens in callers.
        /// </summary>
        public string StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        public int DayNum
        {
            get { return m_DayNum; }
            set { m_DayNum = value; }
        }

        #endregion
    }
}
