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

        /// <summary>
        /// Opens the file in the program the system gives its type; when none can, says so.
        /// </summary>
        public static void OpenSavedFile(string path)
        {
            try
            {
                System.Diagnostics.Process.Start(path);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Messages.ShowErrorMessage("The file was saved, but it could not be opened: ", ex);
            }
        }
    }
}
