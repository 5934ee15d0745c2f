using System.IO;
using UnityEngine;

namespace RalroRo.Helpers
{
    public static class PathHelper
    {
        /// <summary>
        /// The folder of the saved data, "Documents" under the application's persistent data path;
        /// it is created when missing.
        /// </summary>
        public static string Documents
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "Documents");
                DirectoryHelper.CreateIfNotExists(path);
                return path;
            }
        }
    }
}
