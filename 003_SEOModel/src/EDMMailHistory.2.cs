namespace SEO.Model
{
	/// <summary>
	/// Send summary per user. The three counts are stored separately, and no total or check ties
	/// them together.
	/// </summary>
	public class EDMMailHistory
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
		private string m_AddDate;
		//用户ID
		private int m_UserId;

		/// <summary>
		/// ID
		/// </summary>
		public int HistoryId
		{
		    set{ m_HistoryId = value;}
		    get{return m_HistoryId;}
		}
		/// <summary>
		/// 发送成功
		/// </summary>
		public int SuccessNum
		{
		    set{ m_SuccessNum = value;}
		    get{return m_SuccessNum;}
		}
		/// <summary>
		/// 发送失败
		/// </summary>
		public int FailNum
		{
		    set{ m_FailNum = value;}
		    get{return m_FailNum;}
		}
		/// <summary>
		/// 无效邮件
		/// </summary>
		public int InvalidNum
		{
		    set{ m_InvalidNum = value;}
		    get{return m_InvalidNum;}
		}
		/// <summary>
		/// 发送时间
		/// </summary>
		public string AddDate
		{
		    // Send time is kept as text, unlike EDMMailReport.VisitTime which is a DateTime.
		    set{ m_AddDate = value;}
		    get{return m_AddDate;}
		}
		/// <summary>
		/// 用户ID
		/// </summary>
		public int UserId
		{
		    set{ m_UserId = value;}
		    get{return m_UserId;}
		}
	}
}
