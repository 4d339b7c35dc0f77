/*
 * Streams an HTTP response into a local file in 1 KB chunks while advancing an optional WinForms
 * progress bar, and separately fetches a text reply from a fixed URL. DownloadFile rethrows any
 * failure to its caller. GetNewVersion logs failures and returns an empty string instead.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace SEO.Utility
{
    public class Download
    {
        public void DownloadFile(string strURL, string strFilename, ProgressBar prog)
        {
            try
            {

                HttpWebRequest hwr = (HttpWebRequest)HttpWebRequest.Create(strURL);
                HttpWebResponse hws = (HttpWebResponse)hwr.GetResponse();
                long lFileSize = hws.ContentLength;

                // ContentLength is -1 when the server sends no length (a chunked reply); the bar is then left as it is.
                if (prog != null && lFileSize >= 0)
                   prog.Maximum = (int)lFileSize;

                using Stream smRead = hws.GetResponseStream();
                using Stream smWrite = new FileStream(strFilename, FileMode.Create);
                long lTotalRead = 0;

                Byte[] readBytes = new Byte[1024];
                // The first read happens before the loop, and the loop ends when Read returns 0 at
                // the end of the stream.
                Int32 intSize = smRead.Read(readBytes, 0, readBytes.Length);

                while (intSize > 0)
                {
                    // After three full chunks this total is 3072, which becomes the bar's Value
                    // against Maximum set to ContentLength.
                    lTotalRead += intSize;

                    // Pumps pending window messages so the form can repaint the bar during this
                    // blocking loop.
                    Application.DoEvents();

                    smWrite.Write(readBytes, 0, intSize);
                    if (prog != null && lFileSize >= 0)
                        prog.Value = (int)lTotalRead;
                    intSize = smRead.Read(readBytes, 0, readBytes.Length);
                }

                smWrite.Close();
                smRead.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetNewVersion()
        {
            string xmlData = "";
            try
            {
                string url = "http://login.brarilor.example/VersionZXG.aspx";
                WebClient MyWebClient = new WebClient();
                // The same GB2312 encoding is passed to the StreamReader below to decode the
                // reply.
                MyWebClient.Encoding = Encoding.GetEncoding("gb2312");
                Stream ms = MyWebClient.OpenRead(url);
                xmlData = new StreamReader(ms, MyWebClient.Encoding).ReadToEnd();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("获取历史版本 -> " + ex.Message);
            }
            // Stays empty when the request or read throws.
            return xmlData;
        }
    }
}
