using System.IO;
using System.Linq;

namespace Brivitro.Tools
{
    public class Paths
    {
        /// <summary>
        /// Replaces every character not allowed in a file name, e.g. "a/b" with "_" gives "a_b".
        /// </summary>
        public static string RemoveInvalidFilePathCharacters(string fileName, string replacement)
        {
            return Path.GetInvalidFileNameChars().Aggregate(fileName ?? string.Empty, (name, c) => name.Replace(c.ToString(), replacement));
        }

        public static void OpenSavedFile(string path)
        {
            System.Diagnostics.Process.Start(path);
        }
    }
}
