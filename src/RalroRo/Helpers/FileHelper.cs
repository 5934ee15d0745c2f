using System.IO;
using System.Text;

namespace RalroRo.Helpers
{
    /// <summary>
    /// Whole-file reads and writes of the saved data; text is UTF-8. The folder must exist.
    /// </summary>
    public static class FileHelper
    {
        public static string ReadAllText(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }

        public static void WriteAllText(string path, string text)
        {
            File.WriteAllText(path, text, Encoding.UTF8);
        }

        public static byte[] ReadAllBytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        public static void WriteAllBytes(string path, byte[] bytes)
        {
            File.WriteAllBytes(path, bytes);
        }
    }
}
