/*
 * Loads one database's record, with its object counts, into read-only labels and the editable
 * title and description. On Save it writes those two fields back and renames the database's node
 * in the tree. Loading and saving both go through SetNewTitle, so the text box and the header
 * always show the same title.
 */
using System.Data;
using System.Windows.Forms;
using Brivitro.Classes;
using Brivitro.Data.MetadataServer;
using Brivitro.MenuTree;
using static Brivitro.Classes.DatabaseTypeEnum;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.UserControls.PanelControls
{
    /// <summary>
    /// The editor page of a documented database: where it is, how many objects it has, its title
    /// and description.
    /// </summary>
    public class DatabaseUserControl : PageUserControl
    {
        private int databaseId;
        /// <summary>
        /// Kept from the load so that Save can pass the database's type when it renames the tree
        /// node.
        /// </summary>
        private DatabasetType? databasetType;
        private Control dbmsLabel;
        private Control hostLabel;
        private Control nameLabel;
        private Control objectsLabel;

        public DatabaseUserControl() : base("Database")
        {
            AddDetail("Title", titleTextEdit);
            dbmsLabel = AddDetail("DBMS");
            hostLabel = AddDetail("Host");
            nameLabel = AddDetail("Database");
            objectsLabel = AddDetail("Objects");
        }

        public override void SetParameters(DBTreeNode node)
        {
            LoadPage(() =>
            {
                databaseId = node.DatabaseId;
                // This query also supplies the *_count fields read below.
                DataRowView database = DB.database.GetDataByIdWithCounter(databaseId);
                databasetType = StringToType(PrepareValue.ToString(database["type"]));
                dbmsLabel.Text = TypeToStringForDisplay(ToTypeGeneral(databasetType));
                hostLabel.Text = PrepareValue.ToString(database["host"]);
                nameLabel.Text = PrepareValue.ToString(database["name"]);
                // The counts are joined as they come. With 12 tables, 3 views, 0 procedures and 5
                // functions the label reads "12 tables, 3 views, 0 procedures, 5 functions".
                objectsLabel.Text = database["tables_count"] + " tables, " + database["views_count"] + " views, "
                    + database["procedures_count"] + " procedures, " + database["functions_count"] + " functions";
                SetNewTitle(PrepareValue.ToString(database["title"]));
                descriptionHtmlUserControl.HtmlText = PrepareValue.ToString(database["description"]);
            });
        }

        /// <summary>
        /// Shows a title stored elsewhere (the tree's rename) without marking the page edited.
        /// </summary>
        public void SetNewTitle(string title)
        {
            bool wasLoading = isLoading;
            // The previous flag is restored rather than cleared. When this is called inside
            // LoadPage the page is still loading, and it must stay loading afterwards.
            isLoading = true;
            titleTextEdit.Text = title;
            headerLabel.Text = "Database: " + title;
            isLoading = wasLoading;
        }

        public override bool Save()
        {
            if (!Licenses.CheckRepositoryVersion())
                return false;
            InitializeSavingProgress(1);
            // Any nonzero result means the update failed. The method then returns before touching
            // the tree, the progress or the changed state, so the edits stay pending.
            if (DB.database.UpdateDescription(databaseId, titleTextEdit.Text, PrepareValue.GetHtmlText(descriptionHtmlUserControl)) != 0)
                return false;
            // The tree node is renamed before the page's own title is refreshed.
            DBTreeMenu.RefeshNodeTitle(databaseId, titleTextEdit.Text, ObjectType.Database, null, null, databasetType);
            SetNewTitle(titleTextEdit.Text);
            UpdateSavingProgress();
            CommonFunctionsPanels.SetTabPageTitle(false, descriptionXtraTabPage);
            Edit.SetUnchanged();
            return true;
        }
    }
}
