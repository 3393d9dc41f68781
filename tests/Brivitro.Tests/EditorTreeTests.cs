/*
 * Tests the main window's metadata tree against a database created in the repository for each
 * test. The database holds a table, a view, a procedure, a function and a module "Sales" linked to
 * the table. The constructor inserts those rows, shows MainForm and finds its TreeList. Node walks
 * the tree by names from that database's root, and Page returns the editor page shown for the
 * focused node. Click, ContextMenu, TypeAndEnter, Drop and Raise drive the ribbon, popup menu,
 * in-place editor and drag-and-drop by calling the controls' protected On… methods through
 * reflection. They answer any message box, and the tests then check both the repository tables and
 * the rebuilt tree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Data.MetadataServer;
using Brivitro.MenuTree;
using Brivitro.TestSupport;
using Brivitro.UserControls.SummaryControls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace Brivitro.Tests
{
    /// <summary>
    /// The main window behind the licence check (the fixture sets the tier and the connection), over
    /// a database of its own in the repository: a table, a view, a procedure, a function and a module
    /// holding the table.
    /// </summary>
    [Collection("repository")]
    public class EditorTreeTests : IDisposable
    {
        private readonly RepositoryFixture repository;
        /// <summary>
        /// A random suffix gives every test's database its own title, so tests do not interfere
        /// through name clashes in the shared repository.
        /// </summary>
        private readonly string title = "editor" + Guid.NewGuid().ToString("N").Substring(0, 6);
        private readonly int databaseId, tableId, moduleId;
        private readonly MainForm form;
        private readonly TreeList tree;

        public EditorTreeTests(RepositoryFixture repository)
        {
            this.repository = repository;
            DatabaseRow databaseRow = new DatabaseRow(DatabaseTypeEnum.DatabasetType.SqlServer, "crm", title, "dbhost", "reader", "secret", false, null);
            // Insert must return 0 before databaseRow.Id is read, so a failed insert fails the
            // test here.
            Assert.Equal(0, DB.database.Insert(databaseRow));
            databaseId = databaseRow.Id.Value;
            tableId = AddObject("tables", "clients", "TABLE");
            AddObject("tables", "good_clients", "VIEW");
            AddObject("procedures", "add_client", "PROCEDURE");
            AddObject("procedures", "client_count", "FUNCTION");
            // The module id is read back with max(module_id) in the same batch, and the module is
            // then linked to the clients table.
            moduleId = Convert.ToInt32(repository.Sql("insert into modules (database_id, title) values (" + databaseId + ", 'Sales'); select max(module_id) from modules"));
            repository.Sql("insert into modules_tables (module_id, table_id) values (" + moduleId + ", " + tableId + ")");

            // The form is built only after the repository rows exist, so the tree it loads already
            // contains this database.
            form = new MainForm(true);
            form.Show();
            Ui.Pump();
            tree = Ui.Find<TreeList>(form, "metadataTreeList");
        }

        public void Dispose()
        {
            // Any question raised while the window closes, such as about unsaved changes, is
            // answered No.
            Ui.AnswerMessages(() => form.Close(), DialogResult.No);
            form.Dispose();
        }

        private int AddObject(string table, string name, string objectType)
        {
            // Views share the tables table with tables, and functions share procedures with
            // procedures, so only two id columns are needed.
            string key = table == "tables" ? "table_id" : "procedure_id";
            // Inserts under the test's database in schema dbo and returns the newest id of that
            // table, which the tree shows as "dbo.<name>".
            return Convert.ToInt32(repository.Sql("insert into " + table + " (database_id, [schema], name, object_type, status) values (" + databaseId
                + ", 'dbo', '" + name + "', '" + objectType + "', 'NEW'); select max(" + key + ") from " + table));
        }

        private TreeListNode Node(params string[] path)
        {
            // The root is matched on both id and type Database, because other databases in the
            // repository have root nodes too.
            TreeListNode node = tree.Nodes.Single(x => Record(x).Id == databaseId && Record(x).ObjectType == ObjectTypeEnum.ObjectType.Database);
            foreach (string name in path)
                node = node.Nodes.SingleOrDefault(x => Record(x).Name == name);
            return node;
        }

        private DBTreeNode Record(TreeListNode node)
        {
            return (DBTreeNode)tree.GetDataRecordByNode(node);
        }

        private Control Page
        {
            // The editor page for the focused node is the only control in the split container's
            // second panel.
            get { return Ui.Find<SplitContainerControl>(form, "metadataEditorSplitContainerControl").Panel2.Controls.Cast<Control>().Single(); }
        }

        private void Focus(TreeListNode node)
        {
            // Setting FocusedNode is what makes the window swap the page and, for an edited page,
            // ask to save.
            tree.FocusedNode = node;
            Ui.Pump();
        }

        private void Click(string caption, DialogResult answer = DialogResult.Yes)
        {
            // The ribbon item is matched on its caption, which must be unique. Any message the
            // click raises is answered with the given answer.
            BarItem item = Ui.Find<DevExpress.XtraBars.Ribbon.RibbonControl>(form, "ribbonControl").Items.Single(x => x.Caption == caption);
            Ui.AnswerMessages(() => item.PerformClick(), answer);
            Ui.Pump();
        }

        [Fact]
        public void BrowsingTheTreeOpensEachObjectsPage()
        {
            // Each tree path paired with the type name of the page it should open. An empty path
            // means the database node itself.
            var pages = new[] {
                new { Path = new string[0], Page = "DatabaseUserControl" },
                new { Path = new[] { "Tables" }, Page = "TableSummaryUserControl" },
                new { Path = new[] { "Tables", "dbo.clients" }, Page = "TableUserControl" },
                new { Path = new[] { "Views", "dbo.good_clients" }, Page = "ViewUserControl" },
                new { Path = new[] { "Procedures", "dbo.add_client" }, Page = "ProcedureUserControl" },
                new { Path = new[] { "Functions", "dbo.client_count" }, Page = "FunctionUserControl" },
                new { Path = new[] { "Modules" }, Page = "ModuleSummaryUserControl" },
                new { Path = new[] { "Modules", "Sales" }, Page = "ModuleUserControl" },
                new { Path = new[] { "Modules", "Sales", "Tables", "dbo.clients" }, Page = "TableUserControl" } };
            foreach (var page in pages)
            {
                Focus(Node(page.Path));
                Assert.Equal(page.Page, Page.GetType().Name);
            }

            // A module's folder lists the module's objects only, under the module's name.
            Focus(Node("Modules", "Sales", "Views"));
            Assert.Equal("ViewSummaryUserControl", Page.GetType().Name);
            // The module's Views folder opens a ViewSummaryUserControl, which must carry a single
            // label naming the module.
            Assert.Equal("Views in the module Sales", Page.Controls.OfType<LabelControl>().Single().Text);
        }

        [Fact]
        public void ModulesAddedFromTheRibbonAndTheContextMenuAreStoredUnderTheirTypedNames()
        {
            Focus(Node("Modules"));
            Click("Add module");
            // The click leaves the new module's node in edit mode, and TypeAndEnter supplies the
            // title.
            TypeAndEnter("Billing");
            ContextMenu(Node("Modules"), "Add module");
            TypeAndEnter("Support");

            // The repository holds all three titles. They are sorted here because the query's
            // order is not under test.
            Assert.Equal(new[] { "Billing", "Sales", "Support" }, DB.module.GetDataByDatabaseWithoutDescription(databaseId).Cast<DataRowView>().Select(x => (string)x["title"]).OrderBy(x => x));
            // The tree keeps the existing Sales first and then adds the new modules in the order
            // they were created.
            Assert.Equal(new[] { "Sales", "Billing", "Support" }, Node("Modules").Nodes.Select(x => Record(x).Name));
            // Every child of the new module node, its folders included, carries the module's id.
            Assert.True(Node("Modules", "Billing").Nodes.All(x => Record(x).Id == Record(Node("Modules", "Billing")).Id));
        }

        [Fact]
        public void RenamingADatabaseAndAModuleStoresTheNewTitles()
        {
            // Calling Node() with no path returns the database node itself, so the rename applies
            // to the database.
            ContextMenu(Node(), "Rename");
            TypeAndEnter(title + " CRM");
            Focus(Node("Modules", "Sales"));
            // F2 is delivered through the tree's protected OnKeyDown, which opens the editor on
            // the focused module.
            Raise(tree, "OnKeyDown", new KeyEventArgs(Keys.F2));
            TypeAndEnter("Sales and marketing");

            Assert.Equal(title + " CRM", DB.database.GetTitle(databaseId));
            Assert.Equal("Sales and marketing", repository.Sql("select title from modules where module_id = " + moduleId));
            // The tree node's Name also changes, without a refresh, to the new title.
            Assert.Equal(title + " CRM", Record(Node()).Name);
            Assert.NotNull(Node("Modules", "Sales and marketing"));
        }

        [Fact]
        public void RemovingUnlinksFromTheModuleOrDeletesFromTheRepository()
        {
            // Removing the table from inside the module only deletes the link row. The table stays
            // in the repository and in the Tables folder.
            Focus(Node("Modules", "Sales", "Tables", "dbo.clients"));
            Click("Remove");
            Assert.Equal(0, Convert.ToInt32(repository.Sql("select count(*) from modules_tables where module_id = " + moduleId)));
            Assert.Empty(Node("Modules", "Sales", "Tables").Nodes);
            Assert.NotNull(Node("Tables", "dbo.clients"));

            // The link is restored directly in SQL, so the tree only shows it again after the
            // module's Refresh.
            repository.Sql("insert into modules_tables (module_id, table_id) values (" + moduleId + ", " + tableId + ")");
            ContextMenu(Node("Modules", "Sales"), "Refresh");
            Focus(Node("Tables", "dbo.clients"));
            // Answering No to the confirmation must leave the table in place.
            Click("Remove", DialogResult.No);
            Assert.NotNull(Node("Tables", "dbo.clients"));
            Click("Remove");
            // Answering Yes deletes the table row and records its name in ignored_objects. The
            // module's folder is then emptied too.
            Assert.Equal(0, Convert.ToInt32(repository.Sql("select count(*) from tables where table_id = " + tableId)));
            Assert.Equal(1, Convert.ToInt32(repository.Sql("select count(*) from ignored_objects where database_id = " + databaseId + " and name = 'clients'")));
            Assert.Null(Node("Tables", "dbo.clients"));
            Assert.Empty(Node("Modules", "Sales", "Tables").Nodes);
        }

        [Fact]
        public void RefreshShowsObjectsImportedMeanwhile()
        {
            // The row is added behind the tree's back, so it must stay invisible until Refresh.
            AddObject("tables", "prospects", "TABLE");
            Assert.Null(Node("Tables", "dbo.prospects"));
            ContextMenu(Node("Tables"), "Refresh");
            Assert.NotNull(Node("Tables", "dbo.prospects"));
            // The Refresh from the context menu also leaves the folder's summary page shown.
            Assert.Equal("TableSummaryUserControl", Page.GetType().Name);
        }

        [Fact]
        public void ObjectsDraggedFromTheTreeOrASummaryIntoAModuleAreLinked()
        {
            TreeListNode view = Node("Views", "dbo.good_clients");
            // The view's own tree node is the drag data, dropped onto the module node.
            Drop(new DataObject(view), Node("Modules", "Sales"));

            Focus(Node("Procedures"));
            ProcedureSummaryUserControl summary = (ProcedureSummaryUserControl)Page;
            DataRow procedure = ((DataTable)summary.Controls.OfType<DevExpress.XtraGrid.GridControl>().Single().DataSource).Rows[0];
            // The summary's DragRows is set up over the grid's main view, with the procedure row
            // as its dragged rows, the way a drag started from the grid would leave it before the
            // drop.
            summary.DragRows = new Classes.CommonFunctionsForPanels.DragRows((DevExpress.XtraGrid.Views.Grid.GridView)summary.Controls.OfType<DevExpress.XtraGrid.GridControl>().Single().MainView);
            summary.DragRows.DraggedRows = new List<DataRow> { procedure };
            Drop(new DataObject(procedure), Node("Modules", "Sales", "Procedures"));

            // Views are linked through modules_tables, so the one row other than the clients link
            // is the view.
            Assert.Equal(1, Convert.ToInt32(repository.Sql("select count(*) from modules_tables where module_id = " + moduleId + " and table_id <> " + tableId)));
            Assert.Equal(1, Convert.ToInt32(repository.Sql("select count(*) from modules_procedures where module_id = " + moduleId)));
            Assert.NotNull(Node("Modules", "Sales", "Views", "dbo.good_clients"));
            Assert.NotNull(Node("Modules", "Sales", "Procedures", "dbo.add_client"));
        }

        private void Drop(IDataObject data, TreeListNode target)
        {
            // The target is focused first, so that its bounds can be read from the selected node.
            Focus(target);
            Rectangle bounds = ((TreeView)tree).SelectedNode.Bounds;
            // The drop point is 4 pixels in from the node's left edge, at its vertical middle. It
            // is converted to screen coordinates because DragEventArgs carries screen positions.
            Point point = tree.PointToScreen(new Point(bounds.Left + 4, bounds.Top + bounds.Height / 2));
            // Exactly one confirmation must be asked, starting with "Add ", and it is answered
            // Yes.
            List<string> questions = Ui.AnswerMessages(() => Raise(tree, "OnDragDrop", new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.Copy, DragDropEffects.Copy)), DialogResult.Yes);
            Assert.StartsWith("Add ", questions.Single());
            Ui.Pump();
        }

        [Fact]
        public void LeavingAnEditedPageAsksToSave()
        {
            Focus(Node("Tables", "dbo.clients"));
            // Changing the title text marks the table page as edited without saving it.
            Ui.Find<TextEdit>(Page, "tableTitleTextEdit").Text = "Clients";

            // Cancel must keep the focus on the edited table, with exactly this question asked.
            List<string> asked = Ui.AnswerMessages(() => Focus(Node("Views", "dbo.good_clients")), DialogResult.Cancel);
            Assert.Equal("There were changes. Do you want to save them?", asked.Single());
            Assert.Equal("dbo.clients", Record(tree.FocusedNode).Name);

            // Yes saves the title to the repository and then lets the focus move to the view.
            Ui.AnswerMessages(() => Focus(Node("Views", "dbo.good_clients")), DialogResult.Yes);
            Assert.Equal("ViewUserControl", Page.GetType().Name);
            Assert.Equal("Clients", repository.Sql("select title from tables where table_id = " + tableId));
        }

        private static void Raise(Control control, string method, EventArgs args)
        {
            // Looks up a protected instance method of Control by name, such as OnKeyDown, and
            // calls it with the given arguments.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });
        }

        /// <summary>
        /// Types into the tree's open editor and presses Enter.
        /// </summary>
        private void TypeAndEnter(string text)
        {
            // An editor must already be open, opened by Add module, Rename or F2.
            Assert.NotNull(tree.ActiveEditor);
            tree.ActiveEditor.Text = text;
            // Enter goes to the editor itself, which commits the typed text.
            Raise(tree.ActiveEditor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Ui.Pump();
        }

        /// <summary>
        /// Right-clicks the node (the mouse is moved onto it) and clicks the context menu's item.
        /// </summary>
        private void ContextMenu(TreeListNode node, string item)
        {
            Focus(node);
            Rectangle bounds = ((TreeView)tree).SelectedNode.Bounds;
            // Client coordinates are used here because MouseEventArgs is relative to the control.
            // The cursor is also moved to the matching screen point, since the menu may be placed
            // at the cursor.
            Point point = new Point(bounds.Left + 4, bounds.Top + bounds.Height / 2);
            Cursor.Position = tree.PointToScreen(point);
            Raise(tree, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, point.X, point.Y, 0));
            // The tree's popup menu is read from the private treePopupMenu field of
            // MetadataEditorUserControl, and its ContextMenuStrip from PopupMenu's private strip
            // field.
            PopupMenu menu = (PopupMenu)typeof(UserControls.WindowControls.MetadataEditorUserControl)
                .GetField("treePopupMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Ui.Find<Control>(form, "metadataEditorUserControl"));
            ContextMenuStrip strip = (ContextMenuStrip)typeof(PopupMenu).GetField("strip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
            // The right-click must have opened the menu before an item can be clicked.
            Assert.True(strip != null && strip.Visible);
            // The item is matched on its text, and any confirmation it raises is answered Yes.
            Ui.AnswerMessages(() => strip.Items.Cast<ToolStripItem>().Single(x => x.Text == item).PerformClick(), DialogResult.Yes);
            Ui.Pump();
        }
    }
}
