using SEO.DAL;
using SEO.Model;

namespace SEO.BLL
{
    /// <summary>
    /// 采集到的Email -> 业务逻辑类
    /// </summary>
    public class ESEmailsBLL
    {
        private readonly ESEmailsDAL dal = new ESEmailsDAL();

        public int InsertESEmailsBLL(ESEmails model)
        {
            return dal.InsertESEmailsDAL(model);
        }
    }
}
