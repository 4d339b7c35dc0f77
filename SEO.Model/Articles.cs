/*
 * Stores one article record as eight private fields, each read and written through a matching
 * property with no validation or conversion. No constructor sets anything, so a new instance
 * starts with zero ids and counts, null strings, and AddDate at DateTime.MinValue. The System
 * import is needed only for the DateTime type of AddDate.
 */
#region

using System;

#endregion

namespace SEO.Model
{
    /// <summary>
    /// Articles实体类
    /// </summary>
    public partial class Articles
    {
        private int m_ArticleId;
        private string m_ArticleTitle;
        private string m_ArticleAuthor;
        private string m_ArticleType;
        private string m_ArticleContent;
        /// <summary>
        /// PostStatus is an int that this class never interprets, so any number a caller sets is
        /// kept as is.
        /// </summary>
        private int m_PostStatus;
        /// <summary>
        /// ClickNum is never incremented here, so a caller must read it, change it and write it
        /// back.
        /// </summary>
        private int m_ClickNum;
        private DateTime m_AddDate;

        /// <summary>
        /// 文章ID
        /// </summary>
        public int ArticleId
        {
            // Article record. The fields above start at defaults: null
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
    }
}
