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
    public class Articles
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

        public int ArticleId
        {
            get { return m_ArticleId; }
            set { m_ArticleId = value; }
        }

        public string ArticleTitle
        {
            get { return m_ArticleTitle; }
            set { m_ArticleTitle = value; }
        }

        public string ArticleAuthor
        {
            get { return m_ArticleAuthor; }
            set { m_ArticleAuthor = value; }
        }

        public string ArticleType
        {
            get { return m_ArticleType; }
            set { m_ArticleType = value; }
        }

        public string ArticleContent
        {
            get { return m_ArticleContent; }
            set { m_ArticleContent = value; }
        }

        public int PostStatus
        {
            get { return m_PostStatus; }
            set { m_PostStatus = value; }
        }

        public int ClickNum
        {
            get { return m_ClickNum; }
            set { m_ClickNum = value; }
        }

        public DateTime AddDate
        {
            get { return m_AddDate; }
            set { m_AddDate = value; }
        }
    }
}
