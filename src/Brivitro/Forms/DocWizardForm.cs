/*
 * Builds a wizard that writes a database's documentation to a file. The constructor fills each
 * page: modules from the database, a section tree, the export formats, and the last directory and
 * default file name. GetOptions turns the ticked modules and checked sections into
 * DocGeneratingOptions. GetFilePath checks the name and directory and appends the chosen format's
 * extension. Next on the file page and Finish both call GetFilePath, and Finish writes the file
 * through Generate, keeping the wizard open if that fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CustomMessageBox;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Brivitro.Classes;
using Brivitro.Classes.Documentation;
using Brivitro.Documentation;
using Brivitro.Properties;
using Brivitro.Tools;
using static Brivitro.Data.MetadataServer.DB;

namespace Brivitro.Forms
{
    /// <summary>
    /// Generates a database's documentation to a file: the modules (and whether the objects in no
    /// module are added), the sections, the format and the file are chosen page by page.
    /// </summary>
    public partial class DocWizardForm : XtraForm
    {
        /// <summary>
        /// These characters are checked on top of the platform's invalid set and are listed,
        /// space-separated, in the warning.
        /// </summary>
        private const string InvalidFileNameCharacters = "\\/:*?\"<>|";
        private int databaseId;
        /// <summary>
        /// Each index here matches the module list box, so a checked index maps to its module id.
        /// </summary>
        private List<int> moduleIds = new List<int>();
        private List<ExportDocTypesElem> exportTypes;

        public DocWizardForm(int databaseId)
        {
            InitializeComponent();
            this.databaseId = databaseId;

            // Each module adds its id and its title at the same index, and every module starts
            // ticked.
            foreach (DataRowView row in module.GetDataByDatabaseWithoutDescription(databaseId))
            {
                moduleIds.Add((int)PrepareValue.ToInt(row["module_id"]));
                modulesCheckedListBox.Items.Add(PrepareValue.ToString(row["title"]), true);
            }
            withoutModuleCheckEdit.Checked = true;

            // DocDBObjects lists each parent before its children.
            Dictionary<int, TreeNode> nodes = new Dictionary<int, TreeNode>();
            // A ParentId of 0 makes a top-level node. Otherwise the parent must already be in the
            // dictionary, or the lookup throws KeyNotFoundException.
            foreach (DocDBObjects docDBObject in DocDBObjects.LoadDocDBObjects())
            {
                // The Tag holds the object type that AddCheckedSections reads back.
                TreeNode node = new TreeNode(docDBObject.Name) { Tag = docDBObject.ObjectType, Checked = true };
                (docDBObject.ParentId == 0 ? sectionsTreeView.Nodes : nodes[docDBObject.ParentId].Nodes).Add(node);
                nodes[docDBObject.Id] = node;
            }
            sectionsTreeView.ExpandAll();

            // Word formats are offered only with a licence that enables them.
            exportTypes = ExportDocTypes.GetExportTypes();
            // Each item's Value is the format entry itself, which GetFilePath reads for the
            // extension.
            formatRadioGroup.Properties.Items.AddRange(exportTypes.Select(x => new RadioGroupItem(x, x.Name + " (*" + x.Extension + ")")).ToArray());
            formatRadioGroup.SelectedIndex = 0;
            // The group is 26 pixels high for each format, so 3 formats make it 78.
            formatRadioGroup.Height = 26 * exportTypes.Count;

            ExportFile exportFile = new ExportFile(databaseId);
            // When no directory is stored, the wizard falls back to My Documents.
            directoryTextEdit.Text = string.IsNullOrEmpty(exportFile.Directory) ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : exportFile.Directory;
            fileNameTextEdit.Text = exportFile.FileName;
        }

        public DocGeneratingOptions GetOptions()
        {
            DocGeneratingOptions options = new DocGeneratingOptions
            {
                DBModulesId = modulesCheckedListBox.CheckedIndices.Cast<int>().Select(x => moduleIds[x]).ToList(),
                AppendObjectsWithoutModule = withoutModuleCheckEdit.Checked
            };
            AddCheckedSections(sectionsTreeView.Nodes, options.DocDBObjectTypes);
            return options;
        }

        /// <summary>
        /// The recursion only enters checked nodes, so an unchecked section drops its whole subtree
        /// even where children are still checked.
        /// </summary>
        private static void AddCheckedSections(TreeNodeCollection nodes, List<ObjectTypeEnum.ObjectType> objectTypes)
        {
            foreach (TreeNode node in nodes)
                if (node.Checked)
                {
                    objectTypes.Add((ObjectTypeEnum.ObjectType)node.Tag);
                    AddCheckedSections(node.Nodes, objectTypes);
                }
        }

        /// <summary>
        /// The file to write: the directory, the name and the chosen format's extension; null, after
        /// its message, when the name is empty or holds a character a file name cannot, or the
        /// directory does not exist.
        /// </summary>
        public string GetFilePath()
        {
            string fileName = fileNameTextEdit.Text.Trim();
            string message = null;
            // The checks run in order and only the first failure is shown: an empty name, then bad
            // characters, then a missing directory.
            if (fileName.Length == 0)
                message = "Enter the name of the file.";
            else if (fileName.IndexOfAny(Path.GetInvalidFileNameChars().Concat(InvalidFileNameCharacters).ToArray()) >= 0)
                message = "The file name cannot contain any of the characters " + string.Join(" ", InvalidFileNameCharacters.ToCharArray()) + ".";
            else if (!Directory.Exists(directoryTextEdit.Text))
                message = "The directory \"" + directoryTextEdit.Text + "\" does not exist.";
            if (message != null)
            {
                CustomMessageBoxForm.Show(message, "Documentation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            // For example, directory C:\Docs, name Report and extension .pdf give
            // C:\Docs\Report.pdf.
            return Path.Combine(directoryTextEdit.Text, fileName + ((ExportDocTypesElem)formatRadioGroup.Properties.Items[formatRadioGroup.SelectedIndex].Value).Extension);
        }

        /// <summary>
        /// Writes the documentation with the chosen options to the chosen file and offers to open
        /// it; false when the file is not valid or could not be written.
        /// </summary>
        public bool Generate()
        {
            string filePath = GetFilePath();
            // GetFilePath has already shown why the path is invalid.
            if (filePath == null)
                return false;
            try
            {
                Cursor = Cursors.WaitCursor;
                new DocReport(new DatabaseDoc(databaseId, GetOptions())).Export(filePath);
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show("Error while generating the documentation. Details: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // The cursor is restored whether the export succeeds or throws.
                Cursor = Cursors.Default;
            }
            // The directory is remembered in user settings only after a successful write.
            Settings.Default.DocumentationSaveDirectoryPath = directoryTextEdit.Text;
            Settings.Default.Save();
            if (CustomMessageBoxForm.Show("The documentation has been saved to " + filePath + ". Do you want to open it?", "Documentation",
                MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                Paths.OpenSavedFile(filePath);
            return true;
        }

        private void sectionsTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // A section's subsections follow it.
            foreach (TreeNode child in e.Node.Nodes)
                child.Checked = e.Node.Checked;
        }

        private void directorySimpleButton_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = directoryTextEdit.Text;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                directoryTextEdit.Text = folderBrowserDialog.SelectedPath;
        }

        private void wizardControl_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            // Handled keeps the wizard on the file page until the path is valid.
            if (e.Page == fileWizardPage && GetFilePath() == null)
                e.Handled = true;
        }

        private void wizardControl_FinishClick(object sender, CancelEventArgs e)
        {
            // Cancel keeps the wizard open when the path is invalid or the export failed.
            e.Cancel = !Generate();
        }

        private void wizardControl_CancelClick(object sender, CancelEventArgs e)
        {
            Close();
        }
    }
}
