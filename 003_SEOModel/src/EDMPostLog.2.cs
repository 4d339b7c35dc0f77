namespace SEO.Model
{
	/// <summary>
	/// Send log entry. Strings start null and LogID starts 0.
	/// </summary>
	public class EDMPostLog
	{
		//邮件日志ID
		private int m_LogID;
		//邮件地址
		private string m_LogEmail;
		//日志类型
		private string m_LogType;
		//添加时间
		private string m_AddDate;
				

		/// <summary>
		/// 邮件日志ID
		/// </summary>
		public int LogID
		{
            set { m_LogID = value;}
            get { return m_LogID;}
		}
		/// <summary>
		/// 邮件地址
		/// </summary>
		public string LogEmail
		{
            set { m_LogEmail = value;}
            get { return m_LogEmail;}
		}
		/// <summary>
		/// 日志类型
		/// </summary>
		public string LogType
		{
            set { m_LogType = value;}
            get { return m_LogType;}
		}
		/// <summary>
		/// 添加时间
		/// </summary>
		public string AddDate
		{
            // The date is text, so ordering by it depends on whatever format the writer used.
            set { m_AddDate = value;}
            get { return m_AddDate;}
		}		
	}
}
