using System.IO;

namespace RalroRo.Helpers
{
    public static class DirectoryHelper
    {
        /// <summary>
        /// Creates the folder, and any missing parent, unless it is there already.
        /// </summary>
        public static void CreateIfNotExists(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
