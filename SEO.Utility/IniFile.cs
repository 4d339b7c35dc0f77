using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SEO.Utility
{
    /// <summary>
    /// 读写INI配置文件（[节] 与 键=值）
    /// </summary>
    public class IniFile
    {
        private readonly string strPath;
        private static readonly object iniLock = new object();

        public IniFile(string strIniPath)
        {
            strPath = strIniPath;
        }

        /// <summary>
        /// 读取键值，文件、节或键不存在时返回默认值
        /// </summary>
        public string GetString(string strSection, string strKey, string strDefault)
        {
            lock (iniLock)
            {
                List<string> lines = ReadLines();
                int i = FindKey(lines, strSection, strKey);
                return i < 0 ? strDefault : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
            }
        }

        /// <summary>
        /// 写入键值，节或键不存在时添加
        /// </summary>
        public void WriteValue(string strSection, string strKey, string strValue)
        {
            lock (iniLock)
            {
                List<string> lines = ReadLines();
                int i = FindKey(lines, strSection, strKey);
                if (i >= 0)
                {
                    lines[i] = strKey + "=" + strValue;
                }
                else
                {
                    int iSection = lines.FindIndex(l => l.Trim() == "[" + strSection + "]");
                    if (iSection < 0)
                    {
                        lines.Add("[" + strSection + "]");
                        iSection = lines.Count - 1;
                    }
                    lines.Insert(iSection + 1, strKey + "=" + strValue);
                }
                File.WriteAllLines(strPath, lines, Encoding.UTF8);
            }
        }

        private List<string> ReadLines()
        {
            return File.Exists(strPath) ? new List<string>(File.ReadAllLines(strPath, Encoding.UTF8)) : new List<string>();
        }

        private static int FindKey(List<string> lines, string strSection, string strKey)
        {
            bool bInSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string strLine = lines[i].Trim();
                if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                {
                    bInSection = string.Equals(strLine, "[" + strSection + "]", System.StringComparison.OrdinalIgnoreCase);
                }
                else if (bInSection && strLine.Contains("=") && string.Equals(strLine.Substring(0, strLine.IndexOf('=')).Trim(), strKey, System.StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
