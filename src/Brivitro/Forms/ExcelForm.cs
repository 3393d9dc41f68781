using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brivitro.Classes;
using Brivitro.MenuTree;
using Brivitro.Tools;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.Forms
{
    /// <summary>
    /// Exports a tree node to an Excel workbook with a choice of the object kinds it holds; the
    /// saved workbook is opened.
    /// </summary>
    public partial class ExcelForm : XtraForm
    {
        private DBTreeNode node;
        private Dictionary<ObjectType, CheckEdit> objectTypeCheckEdits;

        public ExcelForm(DBTreeNode node)
        {
            InitializeComponent();
            this.node = node;
            objectTypeCheckEdits = new Dictionary<ObjectType, CheckEdit>
            {
                { ObjectType.Table, tablesCheckEdit },
                { ObjectType.View, viewsCheckEdit },
                { ObjectType.Procedure, proceduresCheckEdit },
                { ObjectType.Function, functionsCheckEdit }
            };
            nodeLabelControl.Text = (ObjectTypeEnum.TypeToStringForSingle(node.ObjectType) + " " + node.Name).Trim();
            // Only the kinds the node holds can be chosen; all of them are at first.
            List<ObjectType> objectTypes = ExcelExport.GetObjectTypes(node);
            foreach (var checkEdit in objectTypeCheckEdits)
            {
                checkEdit.Value.Enabled = checkEdit.Value.Checked = objectTypes.Contains(checkEdit.Key);
                checkEdit.Value.CheckedChanged += (sender, e) => exportSimpleButton.Enabled = SelectedObjectTypes.Any();
            }
        }

        public List<ObjectType> SelectedObjectTypes
        {
            get { return objectTypeCheckEdits.Where(x => x.Value.Checked).Select(x => x.Key).ToList(); }
        }

        /// <summary>
        /// Writes the chosen kinds of the node to the file; false when it could not be written.
        /// </summary>
        public bool Export(string fileName)
        {
            return new ExcelExport().Export(node, fileName, SelectedObjectTypes);
        }

        private void exportSimpleButton_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK && Export(saveFileDialog.FileName))
            {
                Paths.OpenSavedFile(saveFileDialog.FileName);
                DialogResult = DialogResult.OK;
            }
        }
    }
}
