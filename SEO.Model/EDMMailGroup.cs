/*
 * Describes one recipient group by its id, name, a GroupNum count, the owning user id and a string
 * PostStatus, all plain get/set properties.
 */
namespace SEO.Model
{
    /// <summary>
    /// Mail group record. Every field starts at its type default: 0 for the ints, null for the
    /// strings. GroupNum is a stored count that nothing here keeps in step with the mails in the
    /// group.
    /// </summary>
    public partial class EDMMailGroup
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
            get { return m_GroupId; }
            set { m_GroupId = value; }
        }

        /// <summary>
        /// 邮件群发组名称
        /// </summary>
        public string GroupName
        {
            get { return m_GroupName; }
            set { m_GroupName = value; }
        }

        /// <summary>
        /// GroupNum is only stored, and nothing here updates it when recipients change, so callers
        /// must keep it in step.
        /// 邮件数
        /// </summary>
        public int GroupNum
        {
            get { return m_GroupNum; }
            set { m_GroupNum = value; }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }

        /// <summary>
        /// 编辑状态
        /// </summary>
        public string PostStatus
        {
            // PostStatus is a free string that nothing here checks, so callers must agree on its
            // values.
            get { return m_PostStatus; }
            set { m_PostStatus = value; }
        }
    }
}
