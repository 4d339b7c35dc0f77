using System;
using System.Data.SQLite;
using SEO.Utility;

namespace SEO.DAL
{
    /// <summary>
    /// 本地SQLite数据文件的公共操作：取最大ID加1，检测记录是否存在，执行带参数的语句
    /// </summary>
    internal static class LocalData
    {
        private static SQLiteConnection Open(string strConn)
        {
            SQLiteConnection conn = new SQLiteConnection(strConn);
            conn.SetPassword(CommonHelper.SQLITEPASSWORD);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 获取表中最大ID，并自增1；空表为1，出错为0
        /// </summary>
        public static int GetAutoAddNum(string strConn, string strTable, string strIDColumn)
        {
            int iResult = 0;
            try
            {
                using (SQLiteConnection conn = Open(strConn))
                {
                    SQLiteCommand comm = new SQLiteCommand("select " + strIDColumn + " from " + strTable + " order by " + strIDColumn + " desc limit 1", conn);
                    object objID = comm.ExecuteScalar();
                    iResult = objID == null ? 1 : int.Parse(objID.ToString()) + 1;
                }
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog(strTable + "获取最大ID -> " + ex.Message);
            }
            return iResult;
        }

        /// <summary>
        /// 检测是否已存在数据库中（出错时为false）
        /// </summary>
        public static bool IsExist(string strConn, string strTable, string strColumn, string strValue)
        {
            bool bIsExist = false;
            try
            {
                using (SQLiteConnection conn = Open(strConn))
                {
                    SQLiteCommand comm = new SQLiteCommand("select count(*) from " + strTable + " where " + strColumn + "=@value", conn);
                    comm.Parameters.AddWithValue("@value", strValue ?? "");
                    bIsExist = Convert.ToInt32(comm.ExecuteScalar()) > 0;
                }
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("检测是否已存在数据库中 -> " + ex.Message);
            }
            return bIsExist;
        }

        /// <summary>
        /// 插入一行数据，值以参数传入；返回影响行数，出错为0
        /// </summary>
        public static int Insert(string strConn, string strTable, params object[] columnsAndValues)
        {
            int iResult = 0;
            try
            {
                using (SQLiteConnection conn = Open(strConn))
                {
                    string strColumns = "";
                    string strParams = "";
                    SQLiteCommand comm = new SQLiteCommand(conn);
                    for (int i = 0; i < columnsAndValues.Length; i += 2)
                    {
                        strColumns += (i == 0 ? "" : ",") + columnsAndValues[i];
                        strParams += (i == 0 ? "" : ",") + "@" + columnsAndValues[i];
                        comm.Parameters.AddWithValue("@" + columnsAndValues[i], columnsAndValues[i + 1] ?? "");
                    }
                    comm.CommandText = "insert into " + strTable + "(" + strColumns + ") values(" + strParams + ")";
                    iResult = comm.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("往" + strTable + "表中插入数据 -> " + ex.Message);
            }
            return iResult;
        }
    }
}
