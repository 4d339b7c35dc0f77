/*
 * Carries one email-module user's id, name, password, start date and day count, each behind a
 * pass-through property inside a single region.
 */
namespace SEO.Model
{
    /// <summary>
    /// User account record. Strings start null and DayNum starts 0.
    /// </summary>
    public partial class EDMUsers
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

        /// <summary>
        /// 句柄
        /// </summary>
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        /// <summary>
        /// UserPassword is stored and returned exactly as set; this class does no hashing or
        /// comparison.
        /// 用户密码
        /// </summary>
        public string UserPassword
        {
            // Held as given in plain memory. Nothing here hashes or hides it.
            get { return m_UserPassword; }
            set { m_UserPassword = value; }
        }

        /// <summary>
        /// StartDate is a string and DayNum is an int, and nothing here combines them into an end
        /// date, so any such arithmetic happens in callers.
        /// 客户起始时间
        /// </summary>
        public string StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        /// <summary>
        /// 客户服务天数
        /// </summary>
        public int DayNum
        {
            // Service length in days, counted from StartDate. StartDate is text, so any end-date
            // calculation must parse it first.
            get { return m_DayNum; }
            set { m_DayNum = value; }
        }

        #endregion
    }
}
