/*
 * Updates one appSettings entry in the running program's own config file by loading it, setting
 * the value attribute of the add element whose key matches, and saving it back. A missing
 * appSettings section throws; a missing key leaves the content unchanged but still rewrites the
 * file.
 */
using System;
using System.Windows.Forms;
using System.Xml;


namespace SEO.Utility
{
    /// <summary>
    /// 操作配置文件类
    /// </summary>
    public class ConfigHelper 
    {
 

      #region 辅助方法
        /// <summary>
        /// 修改同目录下的配置文件内容
        /// </summary>
        /// <param name="strKey">节点名称</param>
        /// <param name="strValue">修改的值</param>
        public static void WriteSetting(string strKey,string strValue)
        {
            XmlDocument xDoc=new XmlDocument ();
           string Root= System.Windows.Forms.Application.ExecutablePath ;//取得根目录，如：D:\My Documents\MyCS\XmlTest\XmlTest\bin\Debug\XmlTest.vshost.exe
            // The config path is the executable path plus ".config", so App.exe is paired with
            // App.exe.config.
            xDoc.Load (Root +".config");

            XmlNode xNode;
            XmlElement xElem;
            xNode =xDoc.SelectSingleNode("//appSettings");

            if(xNode==null)
                throw new InvalidOperationException ("appSettings section not found in config file.");

            try
            {
                xElem=(XmlElement)xNode.SelectSingleNode(string.Format("add[@key='{0}']",strKey));
                if(xElem!=null)
                {
                    xElem.SetAttribute("value",strValue);
                }
                xDoc.Save(Root +".config");
            }
            catch
            {
                throw;
            }
        }
       

      #endregion

    }
}
