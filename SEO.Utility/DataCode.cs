using System.Windows.Forms;
using System.Web;


namespace  SEO.Utility
{
    public class DataCode
    {
        /// <summary>
        /// [公共方法] 加密
        /// </summary>
        /// <param name="strEnValue">待加密的值</param>
        /// <param name="strEnKey">加密公钥</param>
        /// <param name="iNum">加密次数</param>
        public static string EnCode(string strEnValue,string strEnKey,int iNum)
        {
            for (int i=0;i<iNum;i++)
            {
                DESEncryptor desEn=new DESEncryptor();
                desEn.InputString =strEnValue;
                desEn.EncryptKey =strEnKey;
                desEn.DesEncrypt ();
                strEnValue=desEn.OutString;
                desEn = null;
            }
            return strEnValue;
           
        }

        /// <summary>
        /// [公共方法] 解密
        /// </summary>
        /// <param name="strDeValue">待解密的值</param>
        /// <param name="strDeKey">解密的密钥</param>
        /// <param name="iNum">解密的次数</param>
        public static string DeCode(string strDeValue,string strDeKey,int iNum)
        {
            for (int i=0;i<iNum;i++)
            {
                DESEncryptor desde=new DESEncryptor();
                desde.InputString =strDeValue;
                desde.DecryptKey=strDeKey;
                desde.DesDecrypt ();

                strDeValue=desde.OutString;
                if(strDeValue==null)
                {
                    // Outside a web request (the desktop program) the failure is reported as null.
                    if (HttpContext.Current == null)
                        return null;
                    HttpContext.Current.Response.Redirect("/error.htm");
                }
                desde=null;
            }
            return strDeValue;
       
        }
               
    }
}
