namespace SEO.Model
{
    /// <summary>
    /// ProxyKeywords实体类
    /// </summary>
    public class ProxyKeywords
    {
        //关键词管理ID
        private int iKeyID=0;
        //主关键词
        private string strKeywordsMain;
        //相关关键词
        private string strKeywordsRelation;
        //总点击次数
        private int iClickAll=0;
        //单日点击上限
        private int iClickDayMax=0;
        //已点击次数
        private int iClickDay=0;
        //点击规则
        private string strClickRule;
        //状态
        private int iStatus=0;
        //添加时间
        private string strAddDate;

        /// <summary>
        /// 关键词管理ID
        /// </summary>
        public int KeyID
        {
            // Keyword click settings. The ints start at 0 and the strings start null.
            set { iKeyID = value; }
            get { return iKeyID; }
        }
        /// <summary>
        /// 主关键词
        /// </summary>
        public string KeywordsMain
        {
            set { strKeywordsMain = value; }
            get { return strKeywordsMain; }
        }
        /// <summary>
        /// 相关关键词
        /// </summary>
        public string KeywordsRelation
        {
            // One string field. Nothing here defines how several related keywords are separated.
            set { strKeywordsRelation = value; }
            get { return strKeywordsRelation; }
        }
        /// <summary>
        /// 总点击次数
        /// </summary>
        public int ClickAll
        {
            set { iClickAll = value; }
            get { return iClickAll; }
        }
        /// <summary>
        /// 单日点击上限
        /// </summary>
        public int ClickDayMax
        {
            // Daily cap for ClickDay. With the default 0, a new record has no clicks allowed until
            // set.
            set { iClickDayMax = value; }
            get { return iClickDayMax; }
        }
        /// <summary>
        /// 已点击次数
        /// </summary>
        public int ClickDay
        {
            // Nothing here resets it each day or stops it going past ClickDayMax. Whatever updates
            // it must enforce both.
            set { iClickDay = value; }
            get { return iClickDay; }
        }
        /// <summary>
        /// 点击规则
        /// </summary>
        public string ClickRule
        {
            // Free-form rule text, not parsed here.
            set { strClickRule = value; }
            get { return strClickRule; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int Status
        {
            // An int with no meaning fixed here. 0 is the default.
            set { iStatus = value; }
            get { return iStatus; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddDate
        {
            // Date kept as text.
            set { strAddDate = value; }
            get { return strAddDate; }
        }
    }
}
