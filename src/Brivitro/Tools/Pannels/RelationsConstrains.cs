using System.Drawing;
using Brivitro.Classes;
using Brivitro.Classes.Synchronize;
using Brivitro.Enums;
using DevExpress.XtraGrid.Views.Grid;

namespace Brivitro.Tools.Pannels
{
    /// <summary>
    /// Colours of the rows of the relation and unique key grids, and of their column pairs: rows
    /// changed since the last save are highlighted, rows deleted from the database are grey.
    /// </summary>
    public class RelationsConstrains
    {
        public static Color ColorOfModifiedRow = Color.FromArgb(255, 255, 244, 204);

        public static void SetModifiedObjectRowColor(GridView gridView, RowCellStyleEventArgs e)
        {
            SetRowColor(gridView.GetRow(e.RowHandle) as BasicRow, e);
        }

        public static void SetModifiedColumnRowColor(GridView gridView, RowCellStyleEventArgs e)
        {
            SetRowColor(gridView.GetRow(e.RowHandle) as BasicRow, e);
        }

        private static void SetRowColor(BasicRow row, RowCellStyleEventArgs e)
        {
            if (row == null)
                return;
            if (row.Status == SynchronizeStateEnum.SynchronizeState.Deleted)
                e.Appearance.ForeColor = Colors.ColorOfDeletedObject;
            if (row.RowState == ManagingRowsEnum.ManagingRows.Modified || row.RowState == ManagingRowsEnum.ManagingRows.Added)
                e.Appearance.BackColor = ColorOfModifiedRow;
        }
    }
}
