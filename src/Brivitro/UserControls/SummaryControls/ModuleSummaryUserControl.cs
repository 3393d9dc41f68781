/*
 * Fills the modules list of a database folder with each module's title, and passes a
 * double-clicked module on through ShowModuleControl.
 */
using System;
using Brivitro.Classes;
using Brivitro.MenuTree;
using static Brivitro.Data.MetadataServer.DB;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.UserControls.SummaryControls
{
    /// <summary>
    /// The modules of a database's "Modules" folder.
    /// </summary>
    public class ModuleSummaryUserControl : SummaryUserControl
    {
        public event EventHandler ShowModuleControl;

        public ModuleSummaryUserControl() : base(ObjectType.Module)
        {
            AddColumn("Title", "title", 250);
        }

        protected override void ShowObject(object sender, EventArgs e)
        {
            if (ShowModuleControl != null)
                ShowModuleControl(sender, e);
        }

        public void SetParameters(DBTreeNode node)
        {
            summaryGrid.DataSource = module.GetDataByDatabaseWithoutDescription(node.Id).ToTable();
            // No module applies at database level, so any module id left over from another folder
            // is cleared.
            ObjectEventArgs.ModuleId = null;
            // The folder's parent node is the database, and its title ends the caption.
            summaryLabel.Text = "Modules in the " + ObjectTypeEnum.TypeToStringForSingleLower(ObjectType.Database) + " " + node.ParentNode.Title;
            CommonFunctionsPanels.SetBestFitForColumns(summaryGridView);
        }
    }
}
