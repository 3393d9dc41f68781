/*
 * Loads a module's title and description, plus the title of its database, into the page. On Save
 * it writes the title and description back and renames the module's node in the tree.
 */
using System.Data;
using System.Windows.Forms;
using Brivitro.Classes;
using Brivitro.Data.MetadataServer;
using Brivitro.MenuTree;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.UserControls.PanelControls
{
    /// <summary>
    /// The editor page of a module: its title and description.
    /// </summary>
    public class ModuleUserControl : PageUserControl
    {
        private int moduleId;
        private int databaseId;
        /// <summary>
        /// Holds the title as last loaded or saved. Save passes it to the tree as the old name
        /// before replacing it.
        /// </summary>
        private string moduleTitle;
        private Control databaseLabel;

        public ModuleUserControl() : base("Module")
        {
            AddDetail("Title", titleTextEdit);
            databaseLabel = AddDetail("Database");
        }

        public override void SetParameters(DBTreeNode node)
        {
            LoadPage(() =>
            {
                moduleId = node.Id;
                databaseId = node.DatabaseId;
                DataRowView module = DB.module.GetDataById(moduleId);
                // The database title is looked up on its own, by the node's database id, not taken
                // from the module row.
                databaseLabel.Text = DB.database.GetTitle(databaseId);
                SetNewTitle(PrepareValue.ToString(module["title"]));
                descriptionHtmlUserControl.HtmlText = PrepareValue.ToString(module["description"]);
            });
        }

        /// <summary>
        /// Shows a title stored elsewhere (the tree's rename) without marking the page edited.
        /// </summary>
        public void SetNewTitle(string title)
        {
            bool wasLoading = isLoading;
            isLoading = true;
            moduleTitle = title;
            titleTextEdit.Text = title;
            headerLabel.Text = "Module: " + title;
            isLoading = wasLoading;
        }

        public override bool Save()
        {
            if (!Licenses.CheckRepositoryVersion())
                return false;
            InitializeSavingProgress(1);
            if (DB.module.Update(moduleId, titleTextEdit.Text, PrepareValue.GetHtmlText(descriptionHtmlUserControl)) != 0)
                return false;
            // This must run before SetNewTitle below, which overwrites moduleTitle with the new
            // title. Swapping the two calls would pass the new title as the old one.
            DBTreeMenu.RefeshNodeTitle(databaseId, titleTextEdit.Text, ObjectType.Module, moduleTitle, null, null);
            SetNewTitle(titleTextEdit.Text);
            UpdateSavingProgress();
            CommonFunctionsPanels.SetTabPageTitle(false, descriptionXtraTabPage);
            Edit.SetUnchanged();
            return true;
        }
    }
}
