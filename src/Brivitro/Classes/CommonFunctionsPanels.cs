using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Brivitro.Data.EventArgsDef;
using Brivitro.MenuTree;
using Brivitro.Tools;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.Classes
{
    /// <summary>
    /// What the pages and summaries share: showing a page, marking edited tabs, the summaries' grid
    /// events and the tool tips of the grids' icons.
    /// </summary>
    public class CommonFunctionsPanels
    {
        private const string EditedMark = " *";

        /// <summary>
        /// Shows the page alone in the panel.
        /// </summary>
        public static void ShowUserControlInPanel(UserControl userControl, Control panel)
        {
            if (panel.Controls.Count == 1 && panel.Controls[0] == userControl)
                return;
            panel.SuspendLayout();
            panel.Controls.Clear();
            userControl.Dock = DockStyle.Fill;
            panel.Controls.Add(userControl);
            panel.ResumeLayout();
        }

        /// <summary>
        /// Marks the tab's title as edited (and the page's Edit with it) or takes the mark away.
        /// </summary>
        public static void SetTabPageTitle(bool isEdited, XtraTabPage tabPage, Edit edit = null)
        {
            string title = tabPage.Text ?? String.Empty;
            if (title.EndsWith(EditedMark))
                title = title.Substring(0, title.Length - EditedMark.Length);
            tabPage.Text = isEdited ? title + EditedMark : title;
            if (isEdited && edit != null)
                edit.SetEdited();
        }

        public static void SetBestFitForColumns(GridView gridView)
        {
            gridView.BestFitColumns();
        }

        /// <summary>
        /// The column headers' menu is not offered.
        /// </summary>
        public static void HideOptionsInHeaderPopup(PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Column)
                e.Allow = false;
        }

        public static void SetModuleColumnVisibility(GridColumn moduleColumn, bool isVisible)
        {
            moduleColumn.Visible = isVisible;
        }

        /// <summary>
        /// A summary of a module's folder opens its objects in that module.
        /// </summary>
        public static void FillObjectEventArgs(ObjectEventArgs objectEventArgs, DBTreeNode moduleFolder)
        {
            objectEventArgs.DatabaseId = moduleFolder.DatabaseId;
            objectEventArgs.ModuleId = moduleFolder.Id;
            objectEventArgs.ModuleName = moduleFolder.ParentNode != null ? moduleFolder.ParentNode.Title : null;
        }

        /// <summary>
        /// A summary's grid: a double-click opens the object (showObject gets the filled arguments),
        /// the icon column shows the objects' icons, the menu item removes the selected objects from
        /// the module or the repository, and titles edited in the grid are stored.
        /// </summary>
        public static void AddEventsForSummaryTable(GridView gridView, ObjectType objectType, ContextMenuStrip contextMenuStrip, EventHandler showObject,
            GridColumn iconColumn, ToolStripMenuItem deleteToolStripMenuItem, ObjectEventArgs objectEventArgs)
        {
            string keyField = ObjectTypeEnum.GetKeyFieldName(objectType);
            gridView.DoubleClick += (sender, e) =>
            {
                DataRow row = gridView.GetFocusedDataRow();
                if (row == null || showObject == null)
                    return;
                objectEventArgs.DatabaseId = Convert.ToInt32(row["database_id"]);
                objectEventArgs.ObjectId = Convert.ToInt32(row[keyField]);
                showObject(gridView, objectEventArgs);
            };
            gridView.CustomUnboundColumnData += (sender, e) => Icons.SetIcon(e, iconColumn, objectType);
            contextMenuStrip.Opening += (sender, e) => e.Cancel = gridView.GetFocusedDataRow() == null;
            deleteToolStripMenuItem.Click += (sender, e) =>
            {
                List<DataRow> rows = gridView.GetSelectedRows().Select(x => gridView.GetDataRow(x)).Where(x => x != null).ToList();
                if (rows.Count > 0 && CommonFunctionsDatabase.DeleteObjects(Convert.ToInt32(rows[0]["database_id"]), objectEventArgs.ModuleId, objectType, rows) == 0)
                {
                    rows.ForEach(x => x.Delete());
                    rows[0].Table.AcceptChanges();
                }
            };
            gridView.CellValueChanged += (sender, e) =>
            {
                DataRow row = gridView.GetDataRow(e.RowHandle);
                if (row == null || e.Column.FieldName != "title" || ObjectTypeEnum.TypeToStringShort(objectType) == null)
                    return;
                if (CommonFunctionsDatabase.UpdateTitle(objectType, Convert.ToInt32(row[keyField]), PrepareValue.ToString(e.Value)) == 0)
                {
                    row.AcceptChanges();
                    DBTreeMenu.RefeshNodeTitle(Convert.ToInt32(row["database_id"]), PrepareValue.ToString(e.Value), objectType,
                        PrepareValue.ToString(row["name"]), PrepareValue.ToString(row["schema"]), null);
                }
            };
        }

        /// <summary>
        /// Over the icon column of each grid, the tool tip tells the row's import state.
        /// </summary>
        public static void AddEventsForToolTips(ToolTipController toolTipController, List<ToolTipData> toolTipData)
        {
            toolTipController.GetActiveObjectInfo += (sender, e) =>
            {
                ToolTipData data = toolTipData.FirstOrDefault(x => x.Grid == e.SelectedControl);
                GridView gridView = data != null ? data.Grid.MainView as GridView : null;
                if (gridView == null)
                    return;
                var hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
                if (!hitInfo.InRowCell || hitInfo.Column == null || hitInfo.Column.VisibleIndex != data.IconColumnVisibleIndex)
                    return;
                string toolTip = ToolTips.GetRowDescription(gridView.GetRow(hitInfo.RowHandle), data.ObjectType);
                if (!String.IsNullOrEmpty(toolTip))
                    e.Info = new ToolTipControlInfo(hitInfo.RowHandle + "_" + data.ObjectType, toolTip);
            };
        }
    }
}
