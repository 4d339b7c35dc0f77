namespace SEO.Model
{
    /// <summary>
    /// Mail group record. Every field starts at its type default: 0 for the ints, null for the
    /// strings. GroupNum is a stored count that nothing here keeps in step with the mails in the
    /// group.
    /// </summary>
    public class EDMMailGroup
    {
        //邮件群发组ID
        private int m_GroupId;
        //邮件群发组名称
        private string m_GroupName;
        //邮件数
        private int m_GroupNum;
        //用户ID
        private int m_UserId;
        //编辑状态
        private string m_PostStatus;

        /// <summary>
        /// 邮件群发组ID
        /// </summary>
        public int GroupId
        {
            set { m_GroupId = value; }
            get { return m_GroupId; }
        }
        /// <summary>
        /// 邮件群发组名称
        /// </summary>
        public string GroupName
        {
            set { m_GroupName = value; }
            get { return m_GroupName; }
        }
        /// <summary>
        /// 邮件数
        /// </summary>
        public int GroupNum
        {
            set { m_GroupNum = value; }
            get { return m_GroupNum; }
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        public int UserId
        {
            set { m_UserId = value; }
            get { return m_UserId; }
        }
        /// <summary>
        /// 编辑状态
        /// </summary>
        public string PostStatus
        {
            // PostStatus is a free string that nothing here checks, so callers must agree on its
            // values.
            set { m_PostStatus = value; }
            get { return m_PostStatus; }
        }
    }
}
