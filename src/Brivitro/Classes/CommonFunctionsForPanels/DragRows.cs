/*
 * Lets rows of a DevExpress grid view be dragged out. Once AddEvents is called, a mouse press
 * records what was hit. A left-button move past the system drag threshold then copies the selected
 * rows into DraggedRows and starts a copy drag that carries the pressed row.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.Classes.CommonFunctionsForPanels
{
    public class DragRows
    {
        /// <summary>
        /// Hit result of the last mouse press. It is null until the first press after AddEvents,
        /// and while it is null no drag can start.
        /// </summary>
        GridHitInfo hitInfo;
        GridControl grid;
        GridView gridView;
        List<DataRow> draggedRows;
        /// <summary>
        /// Refilled at each drag start with the data rows of every selected handle. The drag
        /// carries only the pressed row, so a drop handler that needs the whole selection reads it
        /// here.
        /// </summary>
        public List<DataRow> DraggedRows
        {
            get { return draggedRows; }
            set { draggedRows = value; }
        }
        public DragRows(GridView gridView)
        {
            this.gridView = gridView;
            grid = gridView.GridControl;
        }
        /// <summary>
        /// Call this once after construction, because calling it again subscribes both handlers a
        /// second time.
        /// </summary>
        public void AddEvents()
        {
            grid.MouseDown += grid_MouseDown;
            gridView.MouseMove += gridView_MouseMove;            
            hitInfo = null;
        }

        void grid_MouseDown(object sender, MouseEventArgs e)
        {
            hitInfo = gridView.CalcHitInfo(new Point(e.X, e.Y));
        }
        void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            if (hitInfo != null & e.Button == MouseButtons.Left)
            {
                // Square of the system drag size centred on the press point. With a 4 by 4 size
                // and a press at (100,50), it covers x 98 to 101, so the drag starts once the
                // pointer reaches x 102.
                Rectangle dragRect = new Rectangle(new Point(hitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2,
                    hitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    DraggedRows = new List<DataRow>();
                    int[] selection = gridView.GetSelectedRows();
                    for (int i = 0; i < selection.Length; i++)
                    {
                        DraggedRows.Add(gridView.GetDataRow(selection[i]));
                    }
                    DataRow row = gridView.GetDataRow(hitInfo.RowHandle);
                    // No drag begins when the pressed handle gives no data row, though DraggedRows
                    // has already been replaced by then.
                    if (row != null)
                        grid.DoDragDrop(row, DragDropEffects.Copy);
                }
            }
        }
    }
}
