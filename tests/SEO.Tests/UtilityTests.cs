using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using SEO.Utility;
using Xunit;

namespace SEO.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ConfigHelperChangesAKeyInTheConfigFileBesideTheProgram()
        {
            string config = Application.ExecutablePath + ".config";
            string original = File.ReadAllText(config);
            try
            {
                File.WriteAllText(config, "<configuration><appSettings><add key=\"theme\" value=\"blue\" /></appSettings></configuration>");
                ConfigHelper.WriteSetting("theme", "green");
                Assert.Contains("value=\"green\"", File.ReadAllText(config));

                File.WriteAllText(config, "<configuration></configuration>");
                Assert.Throws<InvalidOperationException>(() => ConfigHelper.WriteSetting("theme", "red"));
            }
            finally { File.WriteAllText(config, original); }
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void DataCodeDecodesWhatItEncodes(int iNum)
        {
            string encoded = DataCode.EnCode("用户:admin", "k3y-for-t", iNum);
            Assert.NotEqual("用户:admin", encoded);
            Assert.Equal("用户:admin", DataCode.DeCode(encoded, "k3y-for-t", iNum));
        }

        [Fact]
        public void DownloadFileWritesThePageBytesAndMovesTheProgressBar()
        {
            byte[] body = Encoding.UTF8.GetBytes(new string('x', 3000) + "end");
            var listener = new HttpListener();
            int port = new Random().Next(20000, 30000);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(() =>
            {
                foreach (bool chunked in new[] { false, true })
                {
                    var context = listener.GetContext();
                    if (chunked) context.Response.SendChunked = true;
                    else context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            string file = Path.Combine(Support.Dir, "download.bin");
            var bar = new ProgressBar();
            new Download().DownloadFile("http://127.0.0.1:" + port + "/file", file, bar);
            Assert.Equal(body, File.ReadAllBytes(file));
            Assert.Equal(body.Length, bar.Value);

            // A chunked reply has no Content-Length: the file is still written.
            File.Delete(file);
            new Download().DownloadFile("http://127.0.0.1:" + port + "/file", file, new ProgressBar());
            listener.Stop();
            Assert.Equal(body, File.ReadAllBytes(file));

            Assert.ThrowsAny<WebException>(() => new Download().DownloadFile("http://127.0.0.1:1/none", file, null));
        }

        [Fact]
        public void IniFileReadsBackWhatItWrites()
        {
            string path = Path.Combine(Support.Dir, "test.ini");
            File.Delete(path);
            var ini = new IniFile(path);
            ini.WriteValue("OPTION", "contain", "1");
            ini.WriteValue("INFO", "webinfo", "a|b|c|d");
            ini.WriteValue("OPTION", "contain", "0");
            Assert.Equal("0", ini.GetString("OPTION", "contain", ""));
            Assert.Equal("a|b|c|d", ini.GetString("INFO", "webinfo", ""));
            Assert.Equal("none", ini.GetString("INFO", "missing", "none"));
        }

        [Fact]
        public void CryptoHelperWritesAnEncryptedCopy()
        {
            string input = Path.Combine(Support.Dir, "rank.txt"), output = Path.Combine(Support.Dir, "rank.seo");
            File.WriteAllText(input, "空气净化器,1,www.kjfilter.example/,2026-12-20@");
            CryptoHelper.EncryptFile(input, output, "secret");
            byte[] encrypted = File.ReadAllBytes(output);
            Assert.NotEmpty(encrypted);
            Assert.NotEqual(File.ReadAllBytes(input), encrypted);

            Assert.ThrowsAny<Exception>(() => CryptoHelper.EncryptFile(input + ".missing", output, "secret"));
        }
    }
}
