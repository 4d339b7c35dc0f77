namespace SEO.Model
{
	/// <summary>
	/// User account record. Strings start null and DayNum starts 0.
	/// </summary>
	public class EDMUsers
	{
		private int m_UserId;
		private string m_UserName;
		private string m_UserPassword;
		private string m_StartDate;
		private int m_DayNum;

		/// <summary>
		/// 句柄
		/// </summary>
		public int UserId
		{
		    set{ m_UserId = value;}
		    get{return m_UserId;}
		}
		/// <summary>
		/// 用户名
		/// </summary>
		public string UserName
		{
		    set{ m_UserName = value;}
		    get{return m_UserName;}
		}
		/// <summary>
		/// 用户密码
		/// </summary>
		public string UserPassword
		{
		    // Held as given in plain memory. Nothing here hashes or hides it.
		    set{ m_UserPassword = value;}
		    get{return m_UserPassword;}
		}
		/// <summary>
		/// 客户起始时间
		/// </summary>
		public string StartDate
		{
		    set{ m_StartDate = value;}
		    get{return m_StartDate;}
		}
		/// <summary>
		/// 客户服务天数
		/// </summary>
		public int DayNum
		{
		    // Service length in days, counted from StartDate. StartDate is text, so any end-date
		    // calculation must parse it first.
		    set{ m_DayNum = value;}
		    get{return m_DayNum;}
		}
	}
}
