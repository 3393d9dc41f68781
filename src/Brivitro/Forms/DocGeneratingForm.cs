using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CustomMessageBox;
using DevExpress.XtraEditors;
using Brivitro.Classes.Documentation;
using Brivitro.Documentation;
using Brivitro.Properties;
using Brivitro.Tools;

namespace Brivitro.Forms
{
    /// <summary>
    /// Shows a database's documentation (every module, the objects in no module and every section
    /// unless options say otherwise) and saves it in one of the formats offered.
    /// </summary>
    public partial class DocGeneratingForm : XtraForm
    {
        private int databaseId;

        public DocReport Report { get; private set; }

        public DocGeneratingForm(int databaseId, DocGeneratingOptions options = null)
        {
            InitializeComponent();
            this.databaseId = databaseId;
            Cursor = Cursors.WaitCursor;
            DatabaseDoc databaseDoc = new DatabaseDoc(databaseId, options);
            Report = new DocReport(databaseDoc);
            Text = "Documentation - " + databaseDoc.Title;
            richEditControl.RtfText = Report.DocumentServer.RtfText;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Saves the document in the format of the file's extension; false, after its message, when
        /// the extension is not one of the formats offered or the file could not be written.
        /// </summary>
        public bool Save(string fileName)
        {
            if (!ExportDocTypes.GetExportTypes().Any(x => x.Extension.Equals(Path.GetExtension(fileName), StringComparison.OrdinalIgnoreCase)))
            {
                CustomMessageBoxForm.Show("Choose one of the formats offered: " + string.Join(", ", ExportDocTypes.GetExportTypes().Select(x => x.Extension)) + ".",
                    "Documentation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            try
            {
                Report.Export(fileName);
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show("Error while saving the documentation. Details: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            ExportFile exportFile = new ExportFile(databaseId);
            saveFileDialog.Filter = ExportDocTypes.GetFilters();
            saveFileDialog.InitialDirectory = exportFile.Directory;
            saveFileDialog.FileName = exportFile.FileName + exportFile.Extension;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            exportFile = new ExportFile(saveFileDialog);
            if (Save(saveFileDialog.FileName))
            {
                Settings.Default.DocumentationSaveDirectoryPath = exportFile.Directory;
                Settings.Default.Save();
                if (CustomMessageBoxForm.Show("The documentation has been saved to " + saveFileDialog.FileName + ". Do you want to open it?", "Documentation",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    Paths.OpenSavedFile(saveFileDialog.FileName);
            }
        }
    }
}
