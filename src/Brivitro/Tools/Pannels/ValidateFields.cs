using System;
using System.Windows.Forms;
using CustomMessageBox;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;

namespace Brivitro.Tools.Pannels
{
    /// <summary>
    /// Checks that required fields are filled, and shows what is missing.
    /// </summary>
    public class ValidateFields
    {
        /// <summary>
        /// False, after a message naming the field, when the row's field is empty.
        /// </summary>
        public static bool IsGridFieldNotEmptyRaiseError(GridView gridView, int rowHandle, string fieldName, string fieldCaption)
        {
            if (!String.IsNullOrWhiteSpace(Convert.ToString(gridView.GetRowCellValue(rowHandle, fieldName))))
                return true;
            CustomMessageBoxForm.Show("The " + fieldCaption + " cannot be empty.", "Missing value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// False when the editor shows no text; the editor is then marked with an error, which is
        /// cleared once it is filled.
        /// </summary>
        public static bool IsTextEditNotEmptyRaiseError(TextEdit textEdit, DXErrorProvider errorProvider, string fieldCaption)
        {
            bool filled = !String.IsNullOrWhiteSpace(textEdit.Text);
            errorProvider.SetError(textEdit, filled ? null : "The " + fieldCaption + " is required.");
            return filled;
        }
    }
}
