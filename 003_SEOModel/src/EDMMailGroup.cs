/*
 * Describes one recipient group by its id, name, a GroupNum count, the owning user id and a string
 * PostStatus, all plain get/set properties.
 */
namespace SEO.Model
{
    public class EDMMailGroup
    {
        private int m_GroupId;
        private string m_GroupName;
        private int m_GroupNum;
        private int m_UserId;
        private string m_PostStatus;
        public int GroupId
        {
            get { return m_GroupId; }
            set { m_GroupId = value; }
        }
        public string GroupName
        {
            get { return m_GroupName; }
            set { m_GroupName = value; }
        }
        /// <summary>
        /// GroupNum is only stored, and nothing here updates it when recipients change, so callers
        /// must keep it in step.
        /// </summary>
        public int GroupNum
        {
            get { return m_GroupNum; }
            set { m_GroupNum = value; }
        }
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }
        public string PostStatus
        {
            get { return m_PostStatus; }
            set { m_PostStatus = value; }
        }

    }
}
