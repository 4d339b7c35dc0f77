using System;

namespace SEO.Model
{
    /// <summary>
    /// Articles实体类
    /// </summary>
    public class Articles
    {
        /// <summary>
        /// 文章ID
        /// </summary>
        public int ArticleId
        {
            // Article record. Fields are declared after the properties and start at defaults: null
            // strings, 0 ints.
            get { return m_ArticleId; }
            set { m_ArticleId = value; }
        }
        /// <summary>
        /// 文章标题
        /// </summary>
        public string ArticleTitle
        {
            get { return m_ArticleTitle; }
            set { m_ArticleTitle = value; }
        }
        /// <summary>
        /// 文章作者
        /// </summary>
        public string ArticleAuthor
        {
            get { return m_ArticleAuthor; }
            set { m_ArticleAuthor = value; }
        }
        /// <summary>
        /// 文章类型
        /// </summary>
        public string ArticleType
        {
            get { return m_ArticleType; }
            set { m_ArticleType = value; }
        }
        /// <summary>
        /// 文章内容
        /// </summary>
        public string ArticleContent
        {
            get { return m_ArticleContent; }
            set { m_ArticleContent = value; }
        }
        /// <summary>
        /// 信息状态
        /// </summary>
        public int PostStatus
        {
            // Unlike the EDM records, PostStatus here is an int, so its values do not carry over
            // between the two.
            get { return m_PostStatus; }
            set { m_PostStatus = value; }
        }
        /// <summary>
        /// 访问次数
        /// </summary>
        public int ClickNum
        {
            get { return m_ClickNum; }
            set { m_ClickNum = value; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddDate
        {
            // An unset AddDate is DateTime.MinValue, not null. Callers that must tell "not set"
            // apart from a real date need to check for that value.
            get { return m_AddDate; }
            set { m_AddDate = value; }
        }
        
        private int m_ArticleId;
        private string m_ArticleTitle;
        private string m_ArticleAuthor;
        private string m_ArticleType;
        private string m_ArticleContent;
        private int m_PostStatus;
        private int m_ClickNum;
        private DateTime m_AddDate;
    }
}
