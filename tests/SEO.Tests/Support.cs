using System.IO;
using System.Windows.Forms;
using Xunit;

// The libraries keep shared static state (connections, the message log), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SEO.Tests
{
    /// <summary>Paths beside the test run (Application.StartupPath); the data folder starts empty.</summary>
    public static class Support
    {
        public static readonly string Dir = Application.StartupPath;

        static Support()
        {
            string data = Path.Combine(Dir, "data");
            if (Directory.Exists(data)) Directory.Delete(data, true);
        }

        public static void Init() { }

        public static string ErrorLog()
        {
            string path = Path.Combine(Dir, "error.log");
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }
    }
}
