using DevExpress.XtraRichEdit;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.Documentation
{
    public class ExportFile
    {
        public string Directory { get; set; }
        public string FileName { get; set; }
        public string Extension { get; set; }
        /// <summary>
        /// Set true only by the save dialog constructor; the settings-based one leaves it false.
        /// </summary>
        public bool Correct { get; set; } 

        public ExportFile(int databaseId)
        {
            Directory = Properties.Settings.Default.DocumentationSaveDirectoryPath;
            FileName = Tools.Paths.RemoveInvalidFilePathCharacters(Data.MetadataServer.DB.database.GetTitle(databaseId), "_");
            Extension = ExportDocTypes.GetExportTypes().First().Extension; 
        }
        public ExportFile(SaveFileDialog saveFileDialog)
        {
            // Strips the file name from the full path, leaving the folder with its trailing
            // separator, e.g. C:\docs\a.rtf gives C:\docs\.
            Directory = saveFileDialog.FileName.Replace(System.IO.Path.GetFileName(saveFileDialog.FileName), string.Empty);
            FileName = System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
            // Includes the leading dot, e.g. .rtf.
            Extension = System.IO.Path.GetExtension(saveFileDialog.FileName);
            Correct = true;
        }
    }

    public class ExportDocTypesElem
    {
        public string Name { get; set; }
        public string Extension { get; set; }
        public DocumentFormat DocumentFormat { get; set; }

        public ExportDocTypesElem(string name, string extension, DocumentFormat documentFormat)
        {
            Name = name;
            Extension = extension;
            DocumentFormat = documentFormat;
        }
    }
}
