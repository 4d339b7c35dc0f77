/*
 * Records the outcome of one send run as success, fail and invalid counts, plus the owning user
 * and an add date. No totals or checks are computed from these values.
 */
namespace SEO.Model
{
    /// <summary>
    /// Send summary per user. The three counts are stored separately, and no total or check ties
    /// them together.
    /// </summary>
    public partial class EDMMailHistory
    {
        //ID
        private int m_HistoryId;
        //发送成功
        private int m_SuccessNum;
        //发送失败
        private int m_FailNum;
        //无效邮件
        private int m_InvalidNum;
        //发送时间
        /// <summary>
        /// AddDate is a string rather than a DateTime, so its format is whatever the caller writes,
        /// and no parsing or ordering happens here.
        /// </summary>
        private string m_AddDate;
        //用户ID
        private int m_UserId;

        /// <summary>
        /// ID
        /// </summary>
        public int HistoryId 
        {
            get { return m_HistoryId; }
            set { m_HistoryId = value; }
        }

        /// <summary>
        /// 发送成功
        /// </summary>
        public int SuccessNum
        {
            get { return m_SuccessNum; }
            set { m_SuccessNum = value; }
        }

        /// <summary>
        /// 发送失败
        /// </summary>
        public int FailNum
        {
            get { return m_FailNum; }
            set { m_FailNum = value; }
        }

        /// <summary>
        /// 无效邮件
        /// </summary>
        public int InvalidNum
        {
            get { return m_InvalidNum; }
            set { m_InvalidNum = value; }
        }

        /// <summary>
        /// 发送时间
        /// </summary>
        public string AddDate
        {
            // Send time is kept as text, unlike EDMMailReport.VisitTime which is a DateTime.
            get { return m_AddDate; }
            set { m_AddDate = value; }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }
    }
}
