/*
 * Shows a database's or module's views in a grid and wires the grid's shared summary-table
 * behaviour. The constructor creates ObjectEventArgs, and Load passes it to the shared handlers
 * along with the context menu, icon column and ShowViewControl. SetParameters fills the grid, sets
 * the menu and label text, and updates ObjectEventArgs, which those handlers keep using. Call
 * SetParameters again whenever the selected tree node changes.
 */
using Brivitro.Data.EventArgsDef;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static Brivitro.Data.MetadataServer.DB;
using Brivitro.MenuTree;
using Brivitro.Classes;
using Brivitro.Tools;
using CommonFunctionsForPanels = Brivitro.Classes.CommonFunctionsForPanels;

namespace Brivitro.UserControls.SummaryControls
{
    public partial class ViewSummaryUserControl : UserControl
    {
        public event EventHandler ShowViewControl;
        public ObjectEventArgs ObjectEventArgs;
        public ViewSummaryUserControl()
        {
            InitializeComponent();
            // Created before Load so the same instance reaches the shared handlers and is later
            // mutated by SetParameters.
            ObjectEventArgs = new ObjectEventArgs();
        }

        private void ViewSummaryUserControl_Load(object sender, EventArgs e)
        {
            AddEvents();
        }

        private CommonFunctionsForPanels.DragRows dragRows;
        public CommonFunctionsForPanels.DragRows DragRows { get { return dragRows; } set { dragRows = value; } }
        private void AddEvents()
        {
            // ShowViewControl's current invocation list is passed as a value here, so subscribers
            // must attach before Load runs.
            CommonFunctionsPanels.AddEventsForSummaryTable(allDatabaseViewsGridView,
                ObjectTypeEnum.ObjectType.View, allViewsContextMenuStrip, ShowViewControl, iconTableGridColumn,
                deleteViewsToolStripMenuItem, ObjectEventArgs);
            DragRows = new CommonFunctionsForPanels.DragRows(allDatabaseViewsGridView);
            DragRows.AddEvents();

            var toolTips = new List<ToolTipData>();
            // The tooltip is tied to the icon column's visible index, which the designer sets to
            // 0.
            toolTips.Add(new ToolTipData(allDatabaseViewsGrid, ObjectTypeEnum.ObjectType.View, this.iconTableGridColumn.VisibleIndex));

            CommonFunctionsPanels.AddEventsForToolTips(this.viewsToolTipController, toolTips);
        }

        public void SetParameters(DBTreeNode node, ObjectTypeEnum.ObjectType? objectType)
        {
            // A null objectType falls through to the database branch.
            switch (objectType)
            {
                case ObjectTypeEnum.ObjectType.Module:
                    allDatabaseViewsGrid.DataSource = table.GetViewsByModuleWithoutDescription(node.Id).ToTable();
                    CommonFunctionsPanels.SetModuleColumnVisibility(moduleTableGridColumn, false);
                    CommonFunctionsPanels.FillObjectEventArgs(ObjectEventArgs, node);
                    deleteViewsToolStripMenuItem.Text = "Remove from module";
                    break;
                case ObjectTypeEnum.ObjectType.Database:
                default:
                    allDatabaseViewsGrid.DataSource = table.GetViewsByDatabaseWithoutDescription(node.Id).ToTable();
                    CommonFunctionsPanels.SetModuleColumnVisibility(moduleTableGridColumn, true);
                    CommonFunctionsDatabase.SetModuleWithDataSource(moduleRepositoryItemCheckedComboBoxEdit, node.Id);
                    // Clears the module context so a previous module selection does not linger for
                    // database-wide actions.
                    ObjectEventArgs.ModuleId = null;
                    deleteViewsToolStripMenuItem.Text = "Remove from repository";
                    break;
            }
            // For a module node this reads "Views in the" plus the lowercase type name and the
            // parent node's title.
            allDatabaseViewsLabel.Text = "Views in the " + ObjectTypeEnum.TypeToStringForSingleLower(objectType) + " " + node.ParentNode.Title;
            CommonFunctionsPanels.SetBestFitForColumns(allDatabaseViewsGridView);
        }
    }
}
