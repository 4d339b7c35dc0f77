/*
 * Holds one keyword task: a main keyword, related keywords, click totals and limits, a click rule,
 * a status and an add date, all as plain properties.
 */
namespace SEO.Model
{
    /// <summary>
    /// ProxyKeywords实体类
    /// </summary>
    public partial class ProxyKeywords
    {
        //关键词管理ID
        /// <summary>
        ///   ProxyKeywords
        /// </summary>
        private int iKeyID;
        //主关键词
        private string strKeywordsMain;
        //相关关键词
        /// <summary>
        /// KeywordsRelation is a single string, so any list of related keywords is held in one
        /// value that this class never splits.
        /// </summary>
        private string strKeywordsRelation;
        //总点击次数
        /// <summary>
        /// ClickAll, ClickDayMax and ClickDay are independent ints. No setter here increments one
        /// or checks that ClickDay stays at or below ClickDayMax, so callers must enforce such
        /// limits.
        /// </summary>
        private int iClickAll;
        //单日点击上限
        private int iClickDayMax;
        //已点击次数
        private int iClickDay;
        //点击规则
        private string strClickRule;
        //状态
        private int iStatus;
        //添加时间
        private string strAddDate;

        /// <summary>
        /// 关键词管理ID
        /// </summary>
        public int KeyID
        {
            // Keyword click settings. The ints start at 0 and the strings start null.
            get { return iKeyID; }
            set { iKeyID = value; }
        }

        /// <summary>
        /// 主关键词
        /// </summary>
        public string KeywordsMain
        {
            get { return strKeywordsMain; }
            set { strKeywordsMain = value; }
        }

        /// <summary>
        /// 相关关键词
        /// </summary>
        public string KeywordsRelation
        {
            // One string field. Nothing here defines how several related keywords are separated.
            get { return strKeywordsRelation; }
            set { strKeywordsRelation = value; }
        }

        /// <summary>
        /// 总点击次数
        /// </summary>
        public int ClickAll
        {
            get { return iClickAll; }
            set { iClickAll = value; }
        }

        /// <summary>
        /// 单日点击上限
        /// </summary>
        public int ClickDayMax
        {
            // Daily cap for ClickDay. With the default 0, a new record has no clicks allowed until
            // set.
            get { return iClickDayMax; }
            set { iClickDayMax = value; }
        }

        /// <summary>
        /// 已点击次数
        /// </summary>
        public int ClickDay
        {
            // Nothing here resets it each day or stops it going past ClickDayMax. Whatever updates
            // it must enforce both.
            get { return iClickDay; }
            set { iClickDay = value; }
        }

        /// <summary>
        /// 点击规则
        /// </summary>
        public string ClickRule
        {
            // Free-form rule text, not parsed here.
            get { return strClickRule; }
            set { strClickRule = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public int Status
        {
            // An int with no meaning fixed here. 0 is the default.
            get { return iStatus; }
            set { iStatus = value; }
        }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddDate
        {
            // Date kept as text.
            get { return strAddDate; }
            set { strAddDate = value; }
        }
    }
}
