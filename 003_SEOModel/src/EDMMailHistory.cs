/*
 * Records the outcome of one send run as success, fail and invalid counts, plus the owning user
 * and an add date. No totals or checks are computed from these values.
 */
namespace SEO.Model
{
    public class EDMMailHistory
    {
        private int m_HistoryId;
        private int m_SuccessNum;
        private int m_FailNum;
        private int m_InvalidNum;
        /// <summary>
        /// AddDate is a string rather than a DateTime, so its format is whatever the caller writes,
        /// and no parsing or ordering happens here.
        /// </summary>
        private string m_AddDate;
        private int m_UserId;
        public int HistoryId 
        {
            get { return m_HistoryId; }
            set { m_HistoryId = value; }
        }
        public int SuccessNum
        {
            get { return m_SuccessNum; }
            set { m_SuccessNum = value; }
        }
        public int FailNum
        {
            get { return m_FailNum; }
            set { m_FailNum = value; }
        }
        public int InvalidNum
        {
            get { return m_InvalidNum; }
            set { m_InvalidNum = value; }
        }
        public string AddDate
        {
            get { return m_AddDate; }
            set { m_AddDate = value; }
        }
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }
    }
}
