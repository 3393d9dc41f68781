/*
 * Hosts a metadata repository browser: a DevExpress TreeList on the left lists databases, folders,
 * modules and objects, and the right panel shows an editor page or a summary page for the focused
 * node. Every focus change first passes BeforeFocusNode, which can keep focus on the current node
 * when unsaved changes are not resolved. FocusedNodeChanged then raises SelectedObjectChanged and
 * calls OpenPageControl, which loads a page and records in selectedFormType which page Save
 * dispatches to. New modules start as placeholder tree nodes with Id -1 that are renamed in place
 * and stored by the title editor's Validating, Enter or Leave handlers, with InsertElement
 * tracking which path stores them. Dragging tree nodes or summary grid rows onto modules links
 * tables, views, procedures and functions to those modules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CustomMessageBox;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using Brivitro.Classes;
using Brivitro.Data.EventArgsDef;
using Brivitro.Data.MetadataServer;
using static Brivitro.Data.MetadataServer.DB;
using Brivitro.Documentation;
using Brivitro.Forms;
using Brivitro.MenuTree;
using Brivitro.Tools;
using Brivitro.UserControls.PanelControls;
using Brivitro.UserControls.SummaryControls;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;
using SynchronizeState = Brivitro.Classes.SynchronizeStateEnum.SynchronizeState;

namespace Brivitro.UserControls.WindowControls
{
  public class MetadataEditorUserControl : UserControl
  {
    /// <summary>
    /// Editor pages are built once in LoadUserControls and reused for every node of their type, and
    /// SetParameters reloads each one with the node's data.
    /// </summary>
    private DatabaseUserControl databaseUserControl;
    private TableUserControl tableUserControl;
    private ViewUserControl viewUserControl;
    private ModuleUserControl moduleUserControl;
    private FunctionUserControl functionUserControl;
    private ProcedureUserControl procedureUserControl;

    /// <summary>
    /// Summary pages are picked by folder name in UpdateListView. Their Show…Control events lead
    /// back into the tree through ShowObjectUserControl, and their DragRows supply the grid rows
    /// for drag and drop.
    /// </summary>
    private TableSummaryUserControl tableSummaryUserControl;
    private ViewSummaryUserControl viewSummaryUserControl;
    private ProcedureSummaryUserControl procedureSummaryUserControl;
    private FunctionSummaryUserControl functionSummaryUserControl;
    private ModuleSummaryUserControl moduleSummaryUserControl;

    /// <summary>
    /// Finds tree nodes by database, object and module ids, or finds a module by its name or a
    /// database's module folder.
    /// </summary>
    private SearchTreeNodeOperation searchTreeNodeOperation;

    /// <summary>
    /// The context menu is built in code by AddTreePopupMenu. Its buttons are created once, and
    /// MouseUp relinks only the buttons that apply to the clicked node.
    /// </summary>
    private BarManager treeBarManager;
    private PopupMenu treePopupMenu;
    private BarButtonItem addModuleBarButtonItem;
    private BarButtonItem refreshButtonItem;
    private BarButtonItem deleteBarButtonItem;
    private BarButtonItem synchronizeSchemaBarButtonItem;
    private BarButtonItem generateDocumentationBarButtonItem;
    private BarButtonItem renameBarButtonItem;

    // for selecting the module in context menu
    private TreeListNode nodeToWhichAdd = null;

    /// <summary>
    /// Raised with ObjectTypeEventArgs for the focused node's type, or with null arguments when no
    /// node has data.
    /// </summary>
    public event EventHandler SelectedObjectChanged;
    /// <summary>
    /// Relays the editor pages' saving progress to the owner of this control, always with a null
    /// sender.
    /// </summary>
    public event EventHandler InitializeSavingProgressBarEvent;
    public event EventHandler UpdateSavingProgressEvent;

    /// <summary>
    /// Builds the tree's data source and adds, refreshes and inserts nodes into it. All other tree
    /// changes here go through the TreeList itself.
    /// </summary>
    DBTreeMenu dbTreeMenu;

    private DevExpress.XtraEditors.SplitContainerControl metadataEditorSplitContainerControl;
    private DevExpress.XtraTreeList.TreeList metadataTreeList;
    private DevExpress.XtraTreeList.Columns.TreeListColumn nameTreeListColumn;
    private DevExpress.Utils.ImageCollection treeMenuImageCollection;
    /// <summary>
    /// The designer popup menu and its four buttons belong to treelistBarManager and are separate
    /// from treePopupMenu, which is the menu MouseUp shows.
    /// </summary>
    private DevExpress.XtraBars.PopupMenu treelistPopupMenu;
    private DevExpress.XtraBars.BarManager treelistBarManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.Utils.ImageCollection deletedObjectsImageCollection;
    /// <summary>
    /// In-place editor of the name column, limited to 64 characters and validating on Enter. Its
    /// handlers rename databases and modules and store new modules.
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit titleRepositoryItemTextEdit;
    private DevExpress.Utils.ImageCollection treePopupImageCollection;
    private DevExpress.Utils.ToolTipController dbTreeToolTipController;
    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraBars.BarButtonItem barButtonItem2;
    private DevExpress.XtraBars.BarButtonItem barButtonItem3;
    private DevExpress.XtraBars.BarButtonItem barButtonItem4;
    /// <summary>
    /// Used by ExportToExcel. Its filter offers .xlsx and .xls files.
    /// </summary>
    private System.Windows.Forms.SaveFileDialog xlsxSaveFileDialog;

    /// <summary>
    /// Null until a page has been loaded, and then Save returns false. It records the page type
    /// even when the page data was only refreshed.
    /// </summary>
    Brivitro.Classes.ObjectTypeEnum.ObjectType? selectedFormType = null;

    /// <summary>
    /// Container for the designer components that take it in their constructor, which Dispose
    /// releases.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// With loadData false, dbTreeMenu stays null. Methods that use it, such as RefreshTree and
    /// ShowSynchFormWhenDefaultRepository, need the control to be built with loadData true.
    /// </summary>
    public MetadataEditorUserControl(Boolean loadData)
    {
      // Must run first, because LoadUserControls and AddTreePopupMenu use designer fields such as
      // treePopupImageCollection.
      this.InitializeComponent();
      searchTreeNodeOperation = new SearchTreeNodeOperation();
      // These shared data sources are created before any page or tree data is built.
      Authentication.CreateAuthenticationDataSource();
      DatabaseTypes.CreateDatabaseTypesDataSource();
      // Pages must exist before RefreshTree, because focusing the first node fires BeforeFocusNode
      // and FocusedNodeChanged, which read and show pages.
      this.LoadUserControls();
      this.AddTreePopupMenu();
      if (loadData)
      {
        // Populating Repository tree structure
        dbTreeMenu = new DBTreeMenu(metadataTreeList);
        // The first node is focused here, so the Load handler finds a focused node whenever
        // loadData was true.
        this.RefreshTree();
      }
    }

    /// <summary>
    /// Tells the owner which object type is selected once the control loads. With no focused node,
    /// the event is raised with null arguments.
    /// </summary>
    private void MetadataEditorUserControl_Load(object sender, EventArgs e)
    {
      var focusedNode = GetFocusedNode();
      if (focusedNode != null)
      {
        this.SelectedObjectChanged(null, new ObjectTypeEventArgs(focusedNode.ObjectType));
        // The column caption shows the last connection as database@host, but only when a node is
        // focused on load.
        nameTreeListColumn.Caption = LastConnectionInfo.LAST_DATABASE + "@" + LastConnectionInfo.LAST_HOST;      
      }
      else
        this.SelectedObjectChanged(null, null);
    }

    /// <summary>
    /// Opens the add-database dialog when DBTreeMenu reports that the tree holds only the default
    /// repository.
    /// </summary>
    public void ShowSynchFormWhenDefaultRepository()
    {
      if (dbTreeMenu.OnlyDefaultRepository())
        AddDatabase();
    }

    private void LoadUserControls()
    {
      databaseUserControl = new DatabaseUserControl();
      // Progress events from the object pages are passed on through this control's own events.
      databaseUserControl.InitializeSavingProgressBarEvent += (sender, e) => this.InitializeSavingProgressBar(e as InitializeSavingProgressEventArgs);
      databaseUserControl.UpdateSavingProgressEvent += (sender, e) => this.UpdateSavingProgress();

      functionUserControl = new FunctionUserControl();
      functionUserControl.InitializeSavingProgressBarEvent += (sender, e) => this.InitializeSavingProgressBar(e as InitializeSavingProgressEventArgs);
      functionUserControl.UpdateSavingProgressEvent += (sender, e) => this.UpdateSavingProgress();
      // The page passes its database id, so the new module is created in that database's module
      // folder.
      functionUserControl.AddModuleEvent += (sender, e) => this.AddModuleFromComboControl((e as IdEventArgs).DatabaseId);

      procedureUserControl = new ProcedureUserControl();
      procedureUserControl.InitializeSavingProgressBarEvent += (sender, e) => this.InitializeSavingProgressBar(e as InitializeSavingProgressEventArgs);
      procedureUserControl.UpdateSavingProgressEvent += (sender, e) => this.UpdateSavingProgress();
      procedureUserControl.AddModuleEvent += (sender, e) => this.AddModuleFromComboControl((e as IdEventArgs).DatabaseId);

      tableUserControl = new TableUserControl();
      tableUserControl.InitializeSavingProgressBarEvent += (sender, e) => this.InitializeSavingProgressBar(e as InitializeSavingProgressEventArgs);
      tableUserControl.UpdateSavingProgressEvent += (sender, e) => this.UpdateSavingProgress();
      tableUserControl.AddModuleEvent += (sender, e) => this.AddModuleFromComboControl((e as IdEventArgs).DatabaseId);

      viewUserControl = new ViewUserControl();
      viewUserControl.InitializeSavingProgressBarEvent += (sender, e) => this.InitializeSavingProgressBar(e as InitializeSavingProgressEventArgs);
      viewUserControl.UpdateSavingProgressEvent += (sender, e) => this.UpdateSavingProgress();
      viewUserControl.AddModuleEvent += (sender, e) => this.AddModuleFromComboControl((e as IdEventArgs).DatabaseId);

      moduleUserControl = new ModuleUserControl();
      moduleUserControl.InitializeSavingProgressBarEvent += (sender, e) => this.InitializeSavingProgressBar(e as InitializeSavingProgressEventArgs);
      moduleUserControl.UpdateSavingProgressEvent += (sender, e) => this.UpdateSavingProgress();

      functionSummaryUserControl = new FunctionSummaryUserControl();
      // A summary row asks for its object. The tree focuses the matching node and then shows the
      // object's page.
      functionSummaryUserControl.ShowFunctionControl += (sender2, e2) => ShowObjectUserControl(ObjectType.Function, e2 as ObjectEventArgs);

      procedureSummaryUserControl = new ProcedureSummaryUserControl();
      procedureSummaryUserControl.ShowProcedureControl += (sender2, e2) => ShowObjectUserControl(ObjectType.Procedure, e2 as ObjectEventArgs);

      tableSummaryUserControl = new TableSummaryUserControl();
      tableSummaryUserControl.ShowTableControl += (sender2, e2) => ShowObjectUserControl(ObjectType.Table, e2 as ObjectEventArgs);

      viewSummaryUserControl = new ViewSummaryUserControl();
      viewSummaryUserControl.ShowViewControl += (sender2, e2) => ShowObjectUserControl(ObjectType.View, e2 as ObjectEventArgs);

      moduleSummaryUserControl = new ModuleSummaryUserControl();
      moduleSummaryUserControl.ShowModuleControl += (sender2, e2) => ShowObjectUserControl(ObjectType.Module, e2 as ObjectEventArgs);
    }

    /// <summary>
    /// Raises the event only when it has subscribers. The sender and arguments are both null.
    /// </summary>
    private void UpdateSavingProgress()
    {
      if (this.UpdateSavingProgressEvent != null)
        this.UpdateSavingProgressEvent(null, null);
    }

    /// <summary>
    /// Passes the page's progress arguments on unchanged, with a null sender.
    /// </summary>
    private void InitializeSavingProgressBar(InitializeSavingProgressEventArgs initializeSavingProgressEventArgs)
    {
      if (this.InitializeSavingProgressBarEvent != null)
        this.InitializeSavingProgressBarEvent(null, initializeSavingProgressEventArgs);
    }

    private void AddTreePopupMenu()
    {
      // This BarManager is separate from the designer's treelistBarManager. Image indexes 0 to 5
      // follow the order of treePopupImageCollection.
      this.treeBarManager = new DevExpress.XtraBars.BarManager();
      // Attaching the manager to this control lets its popup menu open over the control.
      this.treeBarManager.Form = this;
      this.treePopupMenu = new DevExpress.XtraBars.PopupMenu(this.treeBarManager);

      this.treeBarManager.Images = this.treePopupImageCollection;

      this.treePopupMenu.ItemLinks.Clear();
      // The last argument is the image index in treePopupImageCollection, for example 0 for the
      // module-add icon.
      this.addModuleBarButtonItem = new DevExpress.XtraBars.BarButtonItem(this.treeBarManager, "Add module", 0);
      this.addModuleBarButtonItem.ItemClick += addModuleBarButtonItem_ItemClick;

      this.refreshButtonItem = new DevExpress.XtraBars.BarButtonItem(this.treeBarManager, "Refresh", 1);
      this.refreshButtonItem.ItemClick += refreshButtonItem_ItemClick;

      this.deleteBarButtonItem = new DevExpress.XtraBars.BarButtonItem(this.treeBarManager, "Remove from repository", 2);
      this.deleteBarButtonItem.ItemClick += deleteBarButtonItem_ItemClick;

      this.synchronizeSchemaBarButtonItem = new DevExpress.XtraBars.BarButtonItem(this.treeBarManager, "Import database objects", 3);
      this.synchronizeSchemaBarButtonItem.ItemClick += synchronizeSchemaBarButtonItem_ItemClick;

      this.generateDocumentationBarButtonItem = new DevExpress.XtraBars.BarButtonItem(this.treeBarManager, "Export documentation", 4);
      this.generateDocumentationBarButtonItem.ItemClick += generateDocumentationBarButtonItem_ItemClick;

      this.renameBarButtonItem = new DevExpress.XtraBars.BarButtonItem(this.treeBarManager, "Rename", 5);
      this.renameBarButtonItem.ItemClick += renameBarButtonItem_ItemClick;
    }

    /// <summary>
    /// StartEditTitle turns Editable on only for database and module nodes, and ShowEditor then
    /// opens the in-place editor. The new title is stored by the Validating handler.
    /// </summary>
    private void renameBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (this.StartEditTitle())
        metadataTreeList.ShowEditor();
    }

    private void generateDocumentationBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      ShowDocCreator();
    }

    private void deleteBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      DeleteDbElement();
    }

    private void synchronizeSchemaBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      this.Synchronize();
    }

    /// <summary>
    /// Opens the import dialog for the focused node's database. Nothing happens when the repository
    /// version check fails or no node is focused.
    /// </summary>
    public void Synchronize()
    {
      if(Licenses.CheckRepositoryVersion())
      {
        if (GetFocusedNode() != null)
        {
          // The import works on the focused node's database. When it finishes, the open page is
          // refreshed in place.
          var connectForm = new ConnectAndSynchForm(GetFocusedNode().DatabaseId, metadataTreeList);
          // This handler is attached to each new dialog, so it fires only for this import.
          connectForm.SynchFinishedEvent += connectAndSynchForm_SynchFinishedEvent;
          connectForm.ShowDialog();
        }
      }
    }

    public void AddDatabase()
    {
      if (Licenses.CheckRepositoryVersion())
      {
        // Null arguments open the form for connecting a new database. The added database node is
        // then focused.
        var connectForm = new ConnectAndSynchForm(null, null);
        // The dialog reports the new database id, and AddDatabaseNode adds the node and focuses
        // it.
        connectForm.AddDatabaseEvent += (sender, e) => this.AddDatabaseNode((e as IdEventArgs).DatabaseId);
        connectForm.ShowDialog();
      }
    }

    /// <summary>
    /// Passes showControl false, so the page that is shown stays in place and only reloads its
    /// data.
    /// </summary>
    void connectAndSynchForm_SynchFinishedEvent(object sender, EventArgs e)
    {
      this.OpenPageControl(false);
    }

    private void addModuleBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      this.AddModuleFromContextMenu();
    }

    /// <summary>
    /// Reloads the focused node's children through DBTreeMenu. For a folder, its summary page is
    /// then refreshed without being swapped.
    /// </summary>
    private void refreshButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      var dbTreeNode = GetFocusedNode();
      dbTreeMenu.RefeshDBData(dbTreeNode);
      this.UpdateListView(dbTreeNode, false);
    }

    private void metadataTreeList_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        // Any open in-place edit is closed before the menu can change the focused node.
        metadataTreeList.CloseEditor();

        // CalcHitInfo expects tree client coordinates, so the screen mouse position is converted
        // first.
        Point p = this.metadataTreeList.PointToClient(Control.MousePosition);
        TreeListHitInfo hitInfo = metadataTreeList.CalcHitInfo(p);

        // The custom menu opens only when the right-click lands on a node's cell.
        if (hitInfo.HitInfoType == HitInfoType.Cell)
        {
          TreeListNode focusedNode = hitInfo.Node;
          var dbTreeNode = GetNode(focusedNode);

          bool addModuleShow = false;
          bool refreshShow = false;
          // The remove item is offered only for object types that IsFromDatabase accepts.
          bool deleteShow = ObjectTypeEnum.IsFromDatabase(dbTreeNode.ObjectType);

          if (dbTreeNode.ObjectType == ObjectType.Module)
          {
            // For a module, new modules are added to its parent folder. For the "Modules" folder,
            // they are added to the folder itself.
            nodeToWhichAdd = focusedNode.ParentNode;
            addModuleShow = true;
          }
          else if (dbTreeNode.Name == ObjectTypeEnum.TypeToStringForMenu(ObjectType.Module))
            // module directory folder
          {
            nodeToWhichAdd = focusedNode;
            addModuleShow = true;
          }

          // Refresh is offered for folders and for any node that has children.
          if (dbTreeNode.IsFolder || dbTreeNode.Nodes.Count > 0)
            refreshShow = true;

          // When none of the three apply, no menu is shown and focus stays where it was.
          if (addModuleShow || refreshShow || deleteShow)
          {
            // The item handlers read the focused node, so the clicked node is focused before the
            // menu opens.
            metadataTreeList.FocusedNode = focusedNode;
            // The menu is rebuilt on every right-click, so it holds only the items that apply to
            // the clicked node.
            treePopupMenu.ItemLinks.Clear();
            if (addModuleShow)
              treePopupMenu.AddItem(addModuleBarButtonItem);
            if (refreshShow)
              treePopupMenu.AddItem(refreshButtonItem);

            if (dbTreeNode.ObjectType == ObjectType.Module)
              treePopupMenu.AddItem(renameBarButtonItem);

            // Database nodes also get import, documentation export and rename.
            if (dbTreeNode.ObjectType == ObjectType.Database)
              treePopupMenu.AddItems(new DevExpress.XtraBars.BarItem[] {
                        this.synchronizeSchemaBarButtonItem, 
                        this.generateDocumentationBarButtonItem,
                        this.renameBarButtonItem});
            
            if (deleteShow)
            {
              // Objects inside a module are only unlinked from it. Everywhere else the object is
              // removed from the repository.
              deleteBarButtonItem.Caption = dbTreeNode.IsInModule ? "Remove from module" : "Remove from repository";
              treePopupMenu.AddItem(deleteBarButtonItem);
            }
            treePopupMenu.ShowPopup(Control.MousePosition);
          }
        }

      }
    }

    public void RefreshTree()
    {
      // The flat list becomes a tree through KeyFieldName "id" and ParentFieldName "parentId".
      // ForceInitialize builds Nodes before the first node is focused.
      metadataTreeList.DataSource = dbTreeMenu.LoadDBData();
      metadataTreeList.ForceInitialize();
      // Focusing the first node fires the focus events, which open that node's page.
      metadataTreeList.FocusedNode = metadataTreeList.Nodes.FirstNode;
    }

    /// <summary>
    /// A null id leaves the tree unchanged. Otherwise DBTreeMenu adds the database node, and
    /// focusing it opens the database page.
    /// </summary>
    public void AddDatabaseNode(int? databaseId)
    {
      if (databaseId.HasValue)
      {
        this.dbTreeMenu.AddDatabase((int)databaseId);
        metadataTreeList.FocusedNode = searchTreeNodeOperation.FindNode(metadataTreeList.Nodes, (int)databaseId);
      }
    }

    /// <summary>
    /// Loads the page for a node. With showControl true it swaps the page. With false, as after an
    /// import or a drop, it only reloads the data.
    /// </summary>
    private void OpenPageControl(Boolean showControl = true, DBTreeNode dbTreeNode = null)
    {
      // With no node given, the focused node is used.
      dbTreeNode = dbTreeNode == null ? GetFocusedNode() : dbTreeNode;

      // A module with Id -1 is a placeholder that is not stored yet, so no editor page is opened
      // for it.
      if (dbTreeNode != null && !(dbTreeNode.ObjectType == ObjectType.Module && dbTreeNode.Id == -1))
      {
        // With showControl false the current page only gets fresh data and is not swapped.
        // Database and module-in-database folder nodes are skipped in that mode.
        if (showControl
            || (!showControl 
            && dbTreeNode.ObjectType != ObjectType.Database
            && dbTreeNode.ObjectType != ObjectType.Folder_Module_In_Database
            ))
        {
          // Folder types have no case here. Only UpdateListView below acts on them.
          switch (dbTreeNode.ObjectType)
          {
            case ObjectType.Database:
              // For databases, selectedFormType changes only when the page is actually shown.
              if (showControl)
              {
                CommonFunctionsPanels.ShowUserControlInPanel(databaseUserControl, metadataEditorSplitContainerControl.Panel2);
                selectedFormType = ObjectType.Database;
              }
              // Even when no page is swapped, the database page receives the node's data.
              databaseUserControl.SetParameters(dbTreeNode);
              break;
            case ObjectType.Function:
            case ObjectType.Procedure:
            case ObjectType.Table:
            case ObjectType.View:
            case ObjectType.Module:
              // For example, a Table node with showControl false keeps the visible page, reloads
              // tableUserControl and sets selectedFormType to Table.
              ShowObjectUserControl(dbTreeNode.ObjectType, dbTreeNode, showControl);
              break;
          }
          // Called for every node, but only folder nodes change a summary page.
          UpdateListView(dbTreeNode, showControl);
        }
      }
    }

    /// <summary>
    /// Example: a "Tables" folder directly under a database is a Folder_Database, so the table
    /// summary gets the Database scope. A "Tables" folder inside a module gets the Module scope.
    /// Any other folder name leaves the page unchanged.
    /// </summary>
    void UpdateListView(DBTreeNode dbTreeNode, bool showControl = true)
    {
      if (dbTreeNode != null && dbTreeNode.IsFolder)
      {
        // Folders directly under a database give their summary the Database scope. All other
        // folders, inside a module, give the Module scope.
        ObjectType? objectType = dbTreeNode.ObjectType == ObjectType.Folder_Database
            ? ObjectType.Database : ObjectType.Module;

        // Summary pages are chosen by the folder's display name, so these strings must match the
        // folder names DBTreeMenu produces.
        switch (dbTreeNode.Name)
        {
          case "Tables":
            if (showControl) CommonFunctionsPanels.ShowUserControlInPanel(tableSummaryUserControl, metadataEditorSplitContainerControl.Panel2);
            tableSummaryUserControl.SetParameters(dbTreeNode, objectType);
            break;
          case "Views":
            if (showControl) CommonFunctionsPanels.ShowUserControlInPanel(viewSummaryUserControl, metadataEditorSplitContainerControl.Panel2);
            viewSummaryUserControl.SetParameters(dbTreeNode, objectType);
            break;
          case "Procedures":
            if (showControl) CommonFunctionsPanels.ShowUserControlInPanel(procedureSummaryUserControl, metadataEditorSplitContainerControl.Panel2);
            procedureSummaryUserControl.SetParameters(dbTreeNode, objectType);
            break;
          case "Functions":
            if (showControl) CommonFunctionsPanels.ShowUserControlInPanel(functionSummaryUserControl, metadataEditorSplitContainerControl.Panel2);
            functionSummaryUserControl.SetParameters(dbTreeNode, objectType);
            break;
          case "Modules":
            if (showControl) CommonFunctionsPanels.ShowUserControlInPanel(moduleSummaryUserControl, metadataEditorSplitContainerControl.Panel2);
            // The module summary takes only the node, with no scope.
            moduleSummaryUserControl.SetParameters(dbTreeNode);
            break;
        }
      }
    }

    /// <summary>
    /// A failed repository version check, no focused node, or any other node type does nothing.
    /// </summary>
    public void AddModuleFromRibbon()
    {
      if (Licenses.CheckRepositoryVersion())
      {
        var dbTreeNode = GetFocusedNode();
        // The ribbon adds a module only while a module-in-database folder is focused.
        if (dbTreeNode != null && dbTreeNode.ObjectType == ObjectType.Folder_Module_In_Database)
        {
          // Set here so that the Validating, Enter and Escape handlers know the folder of the new
          // module.
          nodeToWhichAdd = metadataTreeList.FocusedNode;
          this.StartAddingModule(metadataTreeList.FocusedNode);
        }
      }
    }

    /// <summary>
    /// nodeToWhichAdd was set by the right-click that opened the menu.
    /// </summary>
    private void AddModuleFromContextMenu()
    {
      this.StartAddingModule(nodeToWhichAdd);
    }

    /// <summary>
    /// A null id does nothing.
    /// </summary>
    private void AddModuleFromComboControl(int? databaseId)
    {
      if(databaseId.HasValue)
      { 
        // Modules created from an object page's combo go into that database's module folder. It is
        // focused first so the new node appears under it.
        nodeToWhichAdd = searchTreeNodeOperation.FindModuleDirectory(metadataTreeList.Nodes, (int)databaseId);
        // Focusing the folder runs the usual focus events before the placeholder is added.
        metadataTreeList.FocusedNode = nodeToWhichAdd;

        this.StartAddingModule(nodeToWhichAdd);
      }
    }

    /// <summary>
    /// Adds a module node with Id -1 and a generated unique name, focuses it and opens the in-place
    /// editor. The module is written to the repository only later, by Validating, Enter or Leave.
    /// Does nothing without a parent node or a valid repository version.
    /// </summary>
    private void StartAddingModule(TreeListNode parentNode)
    {
      if (parentNode != null && Licenses.CheckRepositoryVersion())
      {
        var parentInModuleDBTreeNode = GetNode(parentNode);
        // GetNewName picks a module name that is unused within this database.
        var newName = FindingNewName.GetNewName(parentInModuleDBTreeNode.DatabaseId, ObjectType.Module);
        
        dbTreeMenu.AddEmptyModule(parentInModuleDBTreeNode, -1, newName);
        // The new node is found by parent, database id and name rather than by id, because its id
        // is still -1.
        metadataTreeList.FocusedNode = searchTreeNodeOperation.FindModuleNode(parentNode, metadataTreeList.Nodes, parentInModuleDBTreeNode.DatabaseId, newName);
        // Setting focus above fires FocusedNodeChanged, which turns editing off. Editable is
        // therefore set only after focusing, and just before ShowEditor.
        metadataTreeList.OptionsBehavior.Editable = true;
        metadataTreeList.ShowEditor();

        var newDBTreeNode = GetNode(metadataTreeList.FocusedNode);
        // Raised again, so the owner sees the new module's type even if the focus events reported
        // another node.
        if (newDBTreeNode != null && this.SelectedObjectChanged != null)
          this.SelectedObjectChanged(null, new ObjectTypeEventArgs(newDBTreeNode.ObjectType));
      }
    }

    /// <summary>
    /// Editing is switched off first so a rename cannot carry over to the newly focused node.
    /// </summary>
    private void metadataTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
    {
      // Called before the page is opened, so the page that opens never sees the tree in edit mode.
      this.SwitchOffEditablitity();

      if (SelectedObjectChanged != null)
      {
        var dbTreeNode = GetNode(e.Node);
        if (dbTreeNode != null)
          this.SelectedObjectChanged(null, new ObjectTypeEventArgs(dbTreeNode.ObjectType));
        else
          this.SelectedObjectChanged(null, null);
      }
      // Opens the page with showControl true, so the right panel switches to the new node's page
      // or summary.
      this.OpenPageControl(true);
    }

    private DBTreeNode GetFocusedNode()
    {
      return GetNode(metadataTreeList.FocusedNode);
    }

    /// <summary>
    /// Returns the DBTreeNode that the bound list supplies for this tree node.
    /// </summary>
    private DBTreeNode GetNode(TreeListNode treeListNode)
    {
      return (DBTreeNode)metadataTreeList.GetDataRecordByNode(treeListNode);
    }

    /// <summary>
    /// The search starts from the focused node and matches type, database, object and module ids.
    /// Focusing the result fires the focus events, and the method returns whatever node is focused
    /// after that.
    /// </summary>
    private DBTreeNode FindNodeAndFocus(ObjectType objectType, ObjectEventArgs databaseEventArgs)
    {
      metadataTreeList.FocusedNode = searchTreeNodeOperation.FindNode(metadataTreeList.FocusedNode, metadataTreeList.Nodes, objectType,
        databaseEventArgs.DatabaseId, databaseEventArgs.ObjectId, databaseEventArgs.ModuleId);

      return (DBTreeNode) metadataTreeList.GetDataRecordByNode(metadataTreeList.FocusedNode);
    }

    /// <summary>
    /// Used by the summary pages. The matching tree node is focused first, and the object page is
    /// shown only if that node is found.
    /// </summary>
    private void ShowObjectUserControl(ObjectType objectType, ObjectEventArgs databaseEventArgs)
    {
      // A null result means no node was found, and then no page is shown from here.
      var dbTreeNode = FindNodeAndFocus(objectType, databaseEventArgs);
      if(dbTreeNode != null)
        this.ShowObjectUserControl(objectType, dbTreeNode);
    }

    /// <summary>
    /// Shows (when showControl is true) and loads the editor page for the object type. A type
    /// outside these five leaves the panel unchanged.
    /// </summary>
    private void ShowObjectUserControl(ObjectType objectType, Brivitro.MenuTree.DBTreeNode dbTreeNode, Boolean showControl = true)
    {
      switch (objectType)
      {
        case ObjectType.Table:
          if (showControl)
          {
            CommonFunctionsPanels.ShowUserControlInPanel(tableUserControl, metadataEditorSplitContainerControl.Panel2);
          }
          tableUserControl.SetParameters(dbTreeNode);
          break;
        case ObjectType.View:
          if (showControl)
          {
            CommonFunctionsPanels.ShowUserControlInPanel(viewUserControl, metadataEditorSplitContainerControl.Panel2);
          }
          viewUserControl.SetParameters(dbTreeNode);
          break;
        case ObjectType.Procedure:
          if (showControl)
          {
            CommonFunctionsPanels.ShowUserControlInPanel(procedureUserControl, metadataEditorSplitContainerControl.Panel2);
          }
          procedureUserControl.SetParameters(dbTreeNode);
          break;
        case ObjectType.Function:
          if (showControl)
          {
            CommonFunctionsPanels.ShowUserControlInPanel(functionUserControl, metadataEditorSplitContainerControl.Panel2);
          }
          functionUserControl.SetParameters(dbTreeNode);
          break;
        case ObjectType.Module:
          if (showControl)
          {
            CommonFunctionsPanels.ShowUserControlInPanel(moduleUserControl, metadataEditorSplitContainerControl.Panel2);
          }
          moduleUserControl.SetParameters(dbTreeNode);
          break;
      }
      // Save dispatches on selectedFormType, so it is set here even when showControl is false.
      selectedFormType = objectType;
    }

    /// <summary>
    /// Runs while each node is drawn. ImageName is matched against the keys set in
    /// InitializeComponent, such as "table_deleted" or "module".
    /// </summary>
    private void metadataTreeList_GetSelectImage(object sender, GetSelectImageEventArgs e)
    {
      var dbTreeNode = GetNode(e.Node);

      if (dbTreeNode != null)
      {
        // The icon is looked up by the node's ImageName key. An unknown key gives index -1 and
        // leaves the default icon.
        var image = treeMenuImageCollection.Images[dbTreeNode.ImageName];
        int index = treeMenuImageCollection.Images.IndexOf(image);
        if (index >= 0)
        {
            e.NodeImageIndex = index;
        }
      }
    }

    /// <summary>
    /// Returns true when leaving the current page may go on: the panel is empty, a summary page is
    /// open, nothing was edited, or the user chose No. Example: with an edited table page, Yes
    /// returns tableUserControl.Save() through Save, because selectedFormType is Table.
    /// </summary>
    public Boolean CheckIfUnsavedChanges()
    {
      if (metadataEditorSplitContainerControl.Panel2.Controls.Count > 0)
      {
        // OK is only a starting value. The dialog result matters only when wasChanged is true.
        DialogResult result = DialogResult.OK;
        string question = "There were changes. Do you want to save them?";
        Boolean wasChanged = false;

        // The open page is matched by its class name and only Controls[0] is checked. Renaming one
        // of these classes stops its unsaved changes from being detected.
        switch (metadataEditorSplitContainerControl.Panel2.Controls[0].GetType().Name)
        {
          case "DatabaseUserControl":
            if ((metadataEditorSplitContainerControl.Panel2.Controls[0] as DatabaseUserControl).Edit.IsEdited)
              wasChanged = true;
            break;
          case "TableUserControl":
            if ((metadataEditorSplitContainerControl.Panel2.Controls[0] as TableUserControl).Edit.IsEdited)
              wasChanged = true;
            break;
          case "ModuleUserControl":
            if ((metadataEditorSplitContainerControl.Panel2.Controls[0] as ModuleUserControl).Edit.IsEdited)
              wasChanged = true;
            break;
          case "FunctionUserControl":
            if ((metadataEditorSplitContainerControl.Panel2.Controls[0] as FunctionUserControl).Edit.IsEdited)
              wasChanged = true;
            break;
          case "ProcedureUserControl":
            if ((metadataEditorSplitContainerControl.Panel2.Controls[0] as ProcedureUserControl).Edit.IsEdited)
              wasChanged = true;
            break;
          case "ViewUserControl":
            if ((metadataEditorSplitContainerControl.Panel2.Controls[0] as ViewUserControl).Edit.IsEdited)
              wasChanged = true;
            break;
        }
        if (wasChanged)
        {
          result = CustomMessageBoxForm.Show(question, "Save?", MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Warning);
          // Yes reports whether Save succeeded. Cancel blocks leaving the page. No drops the
          // changes and returns true.
          if (result == DialogResult.Yes)
          {
            return Save();
          }
          if (result == DialogResult.Cancel)
          {
            return false;
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Setting CanFocus to false keeps focus on the current node while the user still has unsaved
    /// changes. If the check throws, the error is shown and CanFocus keeps its default.
    /// </summary>
    private void metadataTreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
    {
      try
      {
        // A null target node skips the check and leaves CanFocus as it is.
        if (e.Node != null)
          e.CanFocus = CheckIfUnsavedChanges();
      }
      catch (Exception ex)
      {
        CustomMessageBoxForm.Show("Error when loading data for selected object. Details: " + ex.Message, "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Removes the focused object through CommonFunctionsDatabase. A failed repository version
    /// check does nothing.
    /// </summary>
    public void DeleteDbElement()
    {
      if (Licenses.CheckRepositoryVersion())
      {
        TreeListNode focusedNode = metadataTreeList.FocusedNode;
        var dbTreeNode = GetNode(focusedNode);

        // Folders are never deleted. The tree node is removed only when DeleteObject returns 0.
        if (! dbTreeNode.IsFolder && CommonFunctionsDatabase.DeleteObject(dbTreeNode) == 0)
        {
          this.metadataTreeList.DeleteNode(focusedNode);
        }
      }
    }

    /// <summary>
    /// Gives keyboard shortcuts for the context menu actions. Delete removes the object, and F2
    /// turns on editing for database and module titles.
    /// </summary>
    private void metadataTreeList_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        // Delete behaves like the remove menu item, so it also applies to the focused node
        // whatever its type.
        case Keys.Delete:
          DeleteDbElement();
          break;
        case Keys.F2:
          this.StartEditTitle();
          break;
        case Keys.Left:
          var node = metadataTreeList.FocusedNode;
          // Left collapses and Right expands a node that has children. Handled stops the tree's
          // default navigation for that key press.
          if (node.HasChildren && node.Expanded)
          {
            node.Expanded = false;
            e.Handled = true;
          }
          break;
        case Keys.Right:
          node = metadataTreeList.FocusedNode;
          if (node.HasChildren && ! node.Expanded)
          {
            node.Expanded = true;
            e.Handled = true;
          }
          break;
        case Keys.Up:
          break;
      }
    }

    /// <summary>
    /// After calling this function you have to call
    /// metadataTreeList.ShowEditor();
    /// </summary>
    private Boolean StartEditTitle()
    {
      // Returns true only when the version check passes and the focused node is a database or a
      // module. The caller then opens the editor.
      if (Licenses.CheckRepositoryVersion())
      {
        var dbTreeNode = GetFocusedNode();
        if(metadataTreeList.FocusedNode != null
            && (dbTreeNode.ObjectType == ObjectType.Database
              || dbTreeNode.ObjectType == ObjectType.Module))
        {
          metadataTreeList.OptionsBehavior.Editable = true;
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Called on every focus change, on Enter, on Leave and after each stored title, so that
    /// editing is always turned on just before it is needed.
    /// </summary>
    private void SwitchOffEditablitity()
    {
      metadataTreeList.OptionsBehavior.Editable = false;
    }

    /// <summary>
    /// Opens the report form for the focused node's database without blocking the main window. A
    /// DatabaseId of 0 or below gets the warning instead.
    /// </summary>
    public void ShowDocXtraReportForm()
    {
      var dbTreeNode = GetFocusedNode();

      int databaseId = dbTreeNode.DatabaseId;

      // Only a node with a positive DatabaseId opens the report form, and that form is modeless.
      if (databaseId > 0)
      {
        DocGeneratingForm form = new DocGeneratingForm(databaseId);
        form.Show();

      }
      else
      {
        CustomMessageBoxForm.Show("You have to select database or database's object for which you would like to create documentation",
                                  String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }
    
    /// <summary>
    /// Opens the documentation wizard as a modal dialog for the focused node's DatabaseId. Only a
    /// missing node gets the warning.
    /// </summary>
    public void ShowDocCreator()
    {
      var dbTreeNode = GetFocusedNode();

      if (dbTreeNode != null)
      {
        DocWizardForm form = new DocWizardForm(dbTreeNode.DatabaseId);
        form.ShowDialog();
      }
      else
      {
        CustomMessageBoxForm.Show("You have to select database or database's object for which you would like to create documentation",
                                  String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Stores a finished title edit. Databases get a new title and modules are inserted or renamed,
    /// while other node types are only left editable=false.
    /// </summary>
    private void titleRepositoryItemTextEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      var editor = sender as TextEdit;
      // Validating can fire when the editor is not active. Only an active editor carries a title
      // to store.
      if (editor.IsEditorActive)
      {
        var newTitle = editor.Text;
        var dbTreeNode = GetFocusedNode();
        if (dbTreeNode != null)
        {
          // An empty title puts back the old name and returns early, so nothing is stored and
          // editing is not switched off.
          if (String.IsNullOrEmpty(newTitle))
          {
            editor.Text = dbTreeNode.Name;
            return;
          }
          else
            switch (dbTreeNode.ObjectType)
            {
              case ObjectType.Database:
                // The database page gets the new title too, so its header matches the tree.
                Brivitro.Data.MetadataServer.DB.database.UpdateTitle(dbTreeNode.Id, newTitle);
                databaseUserControl.SetNewTitle(newTitle);
                break;
              case ObjectType.Module:
                // A new module typed into the editor is stored here under the new title. Marking
                // it AlreadyInserted stops the Leave handlers from inserting it a second time.
                if (dbTreeNode.Id == -1 && dbTreeNode.InsertElement == DBTreeNode.InsertElementEnum.OnValidating)
                {
                  Brivitro.Data.MetadataServer.DB.module.Insert(dbTreeNode, newTitle, null);
                  dbTreeNode.InsertElement = DBTreeNode.InsertElementEnum.AlreadyInserted;
                  // The summary of the folder that holds the new module is refreshed in place, so
                  // the module is listed there.
                  this.UpdateListView(GetNode(nodeToWhichAdd), false);
                }
                else
                {
                  // The page title and summary are updated only when Update returns 0.
                  if (Brivitro.Data.MetadataServer.DB.module.Update(dbTreeNode.Id, newTitle, "") == 0)
                  {
                    moduleUserControl.SetNewTitle(newTitle);
                    this.UpdateListView(GetNode(nodeToWhichAdd), false);
                  }
                }
                break;
            }
        }
      }
      SwitchOffEditablitity();
    }

    /// <summary>
    /// Escape discards a new placeholder module, and Enter stores it under its default name when
    /// the text was never changed.
    /// </summary>
    private void titleRepositoryItemTextEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        var dbTreeNode = GetFocusedNode();
          // the new unsaved title node which was added by Add Module
        if (metadataTreeList.FocusedNode != null
            && dbTreeNode.ObjectType == ObjectType.Module
            && dbTreeNode.Id == -1)
        {
          // Escape on an unsaved placeholder module removes it from the folder it was added to.
          nodeToWhichAdd.Nodes.Remove(metadataTreeList.FocusedNode);
        }
      }
      else
      if (e.KeyCode == Keys.Enter)
      {
        var dbTreeNode = GetFocusedNode();
        if (metadataTreeList.FocusedNode != null
            && dbTreeNode.ObjectType == ObjectType.Module
            && dbTreeNode.Id == -1)
        {
          // Enter stores the default name only when the text was never edited. Once
          // EditValueChanged has set OnValidating, the Validating handler (ValidateOnEnterKey is
          // on) inserts the typed title.
          if (dbTreeNode.InsertElement != DBTreeNode.InsertElementEnum.OnValidating)
          {
            Brivitro.Data.MetadataServer.DB.module.Insert(dbTreeNode, dbTreeNode.Name, null);
            dbTreeNode.InsertElement = DBTreeNode.InsertElementEnum.AlreadyInserted;
            this.UpdateListView(GetNode(nodeToWhichAdd), false);
          }
        }
        // Editing is turned off on Enter for any node, not only for placeholders.
        SwitchOffEditablitity();
      }
    }

    /// <summary>
    /// Any typing in a placeholder module's editor marks it OnValidating, so Validating inserts it
    /// with the typed title instead of the default name.
    /// </summary>
    private void titleRepositoryItemTextEdit_EditValueChanged(object sender, EventArgs e)
    {
      // Example: typing "Sales" into a new module sets OnValidating, so Enter leaves the insert to
      // Validating, which stores "Sales".
      var dbTreeNode = GetFocusedNode();
      if (metadataTreeList.FocusedNode != null
          && dbTreeNode.ObjectType == ObjectType.Module
          && dbTreeNode.Id == -1)
      {
        dbTreeNode.InsertElement = DBTreeNode.InsertElementEnum.OnValidating;
      }
    }

    /// <summary>
    /// Focus leaving the editor stores an unsaved placeholder under its current name.
    /// </summary>
    private void titleRepositoryItemTextEdit_Leave(object sender, EventArgs e)
    {
      this.InsertModuleIfNotAlreadyInserted();
    }

    /// <summary>
    /// Focus leaving the tree also stores a pending placeholder, and then turns editing off.
    /// </summary>
    private void metadataTreeList_Leave(object sender, EventArgs e)
    {
      this.InsertModuleIfNotAlreadyInserted();
      SwitchOffEditablitity();
    }

    /// <summary>
    /// Saves a placeholder module (Id -1) under its current name when focus leaves before it was
    /// stored. A stored module has its new id, so a second call inserts nothing.
    /// </summary>
    private void InsertModuleIfNotAlreadyInserted()
    {
      var dbTreeNode = GetFocusedNode();
      if (dbTreeNode != null
          && dbTreeNode.ObjectType == ObjectType.Module
          && dbTreeNode.Id == -1
          && dbTreeNode.InsertElement != DBTreeNode.InsertElementEnum.AlreadyInserted)
      {
        Brivitro.Data.MetadataServer.DB.module.Insert(dbTreeNode, dbTreeNode.Name, null);
        // The holding folder's summary is refreshed so that the inserted module is listed.
        this.UpdateListView(GetNode(nodeToWhichAdd), false);

        SwitchOffEditablitity();
      }
    }

    /// <summary>
    /// Returns the open page's own Save result. CheckIfUnsavedChanges passes it on, so a failed
    /// save blocks the focus change.
    /// </summary>
    public Boolean Save()
    {
      metadataTreeList.CloseEditor();
      // Any pending in-place edit is committed first. A null or unlisted selectedFormType saves
      // nothing and returns false.
      switch (selectedFormType)
      {
        case ObjectType.Database:
          return databaseUserControl.Save();
        case ObjectType.Table:
          return tableUserControl.Save();
        case ObjectType.View:
          return viewUserControl.Save();
        case ObjectType.Module:
          return moduleUserControl.Save();
        case ObjectType.Function:
          return functionUserControl.Save();
        case ObjectType.Procedure:
          return procedureUserControl.Save();
      }
      return false;
    }

    /// <summary>
    /// Builds a tooltip from the hovered node's description. The controller event also fires for
    /// other controls, hence the sender check.
    /// </summary>
    private void dbTreeToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      if (e.SelectedControl.Equals(metadataTreeList))
      {
        TreeListHitInfo hitInfo = metadataTreeList.CalcHitInfo(e.ControlMousePosition);
        if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
        {
          string toolTip = ToolTips.GetNodeDescription(GetNode(hitInfo.Node));
          if (!String.IsNullOrEmpty(toolTip))
          {
            // A tooltip is shown only for cells whose node has a non-empty description.
            object currCellInfo = new TreeListCellToolTipInfo(hitInfo.Node, hitInfo.Column, null);
            e.Info = new ToolTipControlInfo(currCellInfo, toolTip);
          }
        }
      }
    }

    private void metadataTreeList_DragEnter(object sender, DragEventArgs e)
    {
      // Every drag is accepted on entry. Filtering happens in CalcNodeDragImageIndex and in
      // DragDrop.
      e.Effect = DragDropEffects.Copy;
    }

    /// <summary>
    /// The dragged item is either a row from a summary grid, in which case the first of that
    /// summary's dragged rows stands for the selection, or a tree node. A drop is allowed only
    /// within the same database, onto a module, or onto a module folder whose name maps to the
    /// dragged object's type.
    /// </summary>
    private Boolean CheckIfDraggingAllowed(IDataObject data, TreeListNode targetTreeNode)
    {
      var targetDBNode = (DBTreeNode)metadataTreeList.GetDataRecordByNode(targetTreeNode);
      DBTreeNode draggedDBNode = null;

      // Summary grids drag DataRow objects and the tree drags TreeListNode objects, so the payload
      // type tells the two sources apart.
      var dragedDataRow = data.GetData(typeof(DataRow)) as DataRow;
      if (dragedDataRow != null)
      {
        List<DataRow> rows = null;
        // The row's object type comes from its "object_type" column and picks the summary page
        // whose DragRows hold the full selection.
        ObjectType? draggedRowType = Brivitro.Classes.ObjectTypeEnum.StringToType(
            Brivitro.Classes.PrepareValue.ToString(dragedDataRow["object_type"]));

        switch (draggedRowType)
        {
          case ObjectType.Table:
            rows = tableSummaryUserControl.DragRows.DraggedRows;
            break;
          case ObjectType.View:
            rows = viewSummaryUserControl.DragRows.DraggedRows;
            break;
          case ObjectType.Procedure:
            rows = procedureSummaryUserControl.DragRows.DraggedRows;
            break;
          case ObjectType.Function:
            rows = functionSummaryUserControl.DragRows.DraggedRows;
            break;
        }
        // The temporary node is built with the target as its parent, so that its DatabaseId can be
        // compared below.
        draggedDBNode = new DBTreeNode(targetDBNode, rows[0], (ObjectType)draggedRowType);
      }
      else
      {
        var draggedTreeNode = data.GetData(typeof(TreeListNode)) as TreeListNode;
        draggedDBNode = (DBTreeNode)metadataTreeList.GetDataRecordByNode(draggedTreeNode);
      }

      if (targetDBNode != null
          && draggedDBNode != null
          && targetDBNode.DatabaseId == draggedDBNode.DatabaseId
          && ((targetDBNode.ObjectType == ObjectType.Folder_Module
              && ObjectTypeEnum.StringToTypeForMenu(targetDBNode.Name) == draggedDBNode.ObjectType)
            || targetDBNode.ObjectType == ObjectType.Module))
      {
        return true;
      }
      return false;
    }

    private void metadataTreeList_DragOver(object sender, DragEventArgs e)
    {
    }

    /// <summary>
    /// Runs while a drag moves over each node and chooses the drop marker from
    /// CheckIfDraggingAllowed.
    /// </summary>
    private void metadataTreeList_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
    {
      // ImageIndex -1 hides the drop image over targets that do not accept the dragged item.
      if (!CheckIfDraggingAllowed(e.DragArgs.Data, e.Node))
        e.ImageIndex = -1;
    }

    private void metadataTreeList_DragDrop(object sender, DragEventArgs e)
    {
      TreeList treeList = sender as TreeList;

      // DragEventArgs carry screen coordinates, so they are converted before the hit test.
      Point p = treeList.PointToClient(new Point(e.X, e.Y));
      TreeListNode targetTreeNode = treeList.CalcHitInfo(p).Node;
      var targetDBNode = (DBTreeNode)metadataTreeList.GetDataRecordByNode(targetTreeNode);

      DBTreeNode draggedDBNode = null;
      List<DataRow> rows = null;

      var dragedDataRow = e.Data.GetData(typeof(DataRow)) as DataRow;
      ObjectType? draggedRowType = null;
      if (dragedDataRow == null)
      {
        var draggedTreeNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;

        // A drag that did not come from this tree gives a null record, so draggedDBNode stays null
        // and nothing is added.
        var dragDbNode = (DBTreeNode)metadataTreeList.GetDataRecordByNode(draggedTreeNode);
        if (dragDbNode != null)
        {
          // A dragged tree node is copied under the target. Only tables, views, procedures and
          // functions can be dropped; any other type clears draggedDBNode.
          draggedDBNode = new DBTreeNode(targetDBNode, dragDbNode);
          if (draggedDBNode == null
            || (draggedDBNode.ObjectType != ObjectType.Table
              && draggedDBNode.ObjectType != ObjectType.View 
              && draggedDBNode.ObjectType != ObjectType.Procedure
              && draggedDBNode.ObjectType != ObjectType.Function))
            draggedDBNode = null;
        }
      }
      else
      {
        draggedRowType = Brivitro.Classes.ObjectTypeEnum.StringToType(
            Brivitro.Classes.PrepareValue.ToString(dragedDataRow["object_type"]));

        switch (draggedRowType)
        {
          case ObjectType.Table:
            rows = tableSummaryUserControl.DragRows.DraggedRows;
            break;
          case ObjectType.View:
            rows = viewSummaryUserControl.DragRows.DraggedRows;
            break;
          case ObjectType.Procedure:
            rows = procedureSummaryUserControl.DragRows.DraggedRows;
            break;
          case ObjectType.Function:
            rows = functionSummaryUserControl.DragRows.DraggedRows;
            break;
        }
        draggedDBNode = new DBTreeNode(targetDBNode, rows[0], (ObjectType)draggedRowType);
        // AdjustName gives the row-based node its display name from the row.
        draggedDBNode.AdjustName(rows[0]);
      }
      if (draggedDBNode != null || rows != null)
      {
        // The drop is checked again with the same rule as CheckIfDraggingAllowed, because DragDrop
        // runs no matter which drop marker was shown.
        if (targetDBNode != null
                && targetDBNode.DatabaseId == draggedDBNode.DatabaseId
                && ((targetDBNode.ObjectType == ObjectType.Folder_Module
                  && ObjectTypeEnum.StringToTypeForMenu(targetDBNode.Name) == draggedDBNode.ObjectType)
                || targetDBNode.ObjectType == ObjectType.Module))
        {
          DBTreeNode parentModule = null;

          // Dropping on a module itself redirects the new nodes into that module's sub-folder for
          // the dragged type. Dropping on a folder uses the folder's parent as the module.
          if (targetDBNode.ObjectType == ObjectType.Module)
          {
            parentModule = targetDBNode;
            // Example: dropping a table on module "Sales" makes Sales the parent module and its
            // tables folder the target for the new nodes.
            targetDBNode = targetDBNode.GetDirectoryNode(draggedDBNode.ObjectType);
            if (draggedDBNode != null)
              draggedDBNode.ParentNode = targetDBNode;
          }
          else
          {
            parentModule = targetDBNode.ParentNode;
          }

          string question = null;
          // One tree node or one grid row gets a question naming the object. Several rows give a
          // question with their count, for example "Add 3 tables".
          if (rows == null || rows.Count == 1)
          {
            question = "Add "
              + Brivitro.Classes.ObjectTypeEnum.TypeToStringForSingleLower(draggedDBNode.ObjectType)
              + " <b>" + draggedDBNode.Name +"</b>"
              + " to module <b>" + parentModule.Name + "</b>"
              + @"?";
          }
          else
          {
            question = "Add <b>" + rows.Count + " " 
              + Brivitro.Classes.ObjectTypeEnum.TypeToStringLower(draggedDBNode.ObjectType)
              + "</b>"
              + " to module <b>" + parentModule.Name + "</b>"
              + @"?";
          }

          if (CustomMessageBoxForm.Show(question, "Add to module?",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            List<DBTreeNode> newNodes = new List<DBTreeNode>();
            // BeginUpdate and EndUpdate batch the node additions so the tree redraws only once.
            metadataTreeList.BeginUpdate();

            string relationsSecceedTables = String.Empty;
            // A single item reuses draggedDBNode. Several rows each get their own node under the
            // target folder.
            if (rows == null || rows.Count == 1)
            {
              newNodes.Add(draggedDBNode);
            }
            else
            {
              rows.ForEach(row =>
              {
                DBTreeNode node = new DBTreeNode(targetDBNode, row, (ObjectType)draggedRowType);
                node.AdjustName(row);
                newNodes.Add(node);
              });
            }
            // AddLinks returns 0 on success and fills relationsSecceedTables with a
            // comma-separated list of ids. Only the new nodes whose Id appears in that list are
            // added under the target folder. For example, with "12,15" and nodes 12, 14 and 15,
            // only 12 and 15 appear in the tree.
            if (Brivitro.Data.MetadataServer.DB.module.AddLinks(parentModule.Id, newNodes, ref relationsSecceedTables)
                == 0)
            {
              var relationsSucceedTablesIdsArray = relationsSecceedTables.Split(',');
              newNodes.ForEach(node =>
              {
                if(relationsSucceedTablesIdsArray.Where(x => PrepareValue.ToInt(x) == node.Id).Count() > 0)
                  targetDBNode.Nodes.Add(node);
              });
            }
            metadataTreeList.EndUpdate();
            // Refreshes the focused page's data without replacing it, so the new links show in the
            // summary.
            OpenPageControl(false);
          }
        }
      }
      // The drop is always reported as None, whether or not links were added.
      e.Effect = DragDropEffects.None;
    }

    /// <summary>
    /// Runs while each cell is drawn, so a SynchronizeState change shows up at the next repaint.
    /// </summary>
    private void metadataTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
    {
      var dbTreeNode = GetNode(e.Node);

      // Objects marked Deleted by synchronization are drawn in the deleted-object color.
      if (dbTreeNode != null && dbTreeNode.SynchronizeState == SynchronizeState.Deleted)
        e.Appearance.ForeColor = Colors.ColorOfDeletedObject;
    }

    private void titleRepositoryItemTextEdit_KeyUp(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// Without this, the TreeList's built-in menu would also open on right-click.
    /// </summary>
    private void metadataTreeList_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
      // Turns off the TreeList's own context menu. The custom menu is shown from MouseUp instead.
      e.Allow = false;
    }

    /// <summary>
    /// Exports the whole database that contains the focused node to XML and times the export.
    /// </summary>
    public void ExportToXml()
    {
      Stopwatch stopwatch = new Stopwatch();
      stopwatch.Start();

      XmlExport xmlExport = new XmlExport();
      List<DBTreeNode> listOfDBTreeNodes = new List<DBTreeNode>();
      // The focused node's database is exported. The elapsed time goes to the console.
      DBTreeNode databaseNode = GetFocusedNode();
      // Climbs ParentNode links to the top node, which is the database root of the focused node.
      while (databaseNode.ParentNode != null)
        databaseNode = databaseNode.ParentNode;
      listOfDBTreeNodes.Add(databaseNode);
      xmlExport.Export(listOfDBTreeNodes);

      stopwatch.Stop();

      System.Console.WriteLine("Czas: " + stopwatch.ElapsedMilliseconds);
    }

    /// <summary>
    /// Unlike ExportToXml, this passes the focused node itself rather than its database root.
    /// </summary>
    public void ExportToExcel()
    {
      if (xlsxSaveFileDialog.ShowDialog() == DialogResult.OK)
      {
        ExcelExport excelExport = new ExcelExport();
        // The saved file is opened only when the export reports success.
        if (excelExport.Export(GetFocusedNode(), xlsxSaveFileDialog.FileName))
        {
          Paths.OpenSavedFile(xlsxSaveFileDialog.FileName);
        }
      }
    }

    /// <summary>
    /// Opens the Excel form as a modal dialog for the focused node.
    /// </summary>
    public void ExportToExcelForm()
    {
      ExcelForm excelForm = new ExcelForm(GetFocusedNode());
      excelForm.ShowDialog();
    }

    /// <summary>
    /// Releases the components container, which holds the image collections, the tooltip
    /// controller, the designer popup menu and its bar manager.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer setup. It binds the tree's hierarchy through "id" and "parentId" and binds the name
    /// column to "name" with the title editor. It wires the tree and editor events and sets the
    /// image keys that ImageName and the popup buttons refer to. BeginInit and EndInit wrap the
    /// setup so the components apply their settings together.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MetadataEditorUserControl));
      this.metadataEditorSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
      this.metadataTreeList = new DevExpress.XtraTreeList.TreeList();
      this.nameTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.titleRepositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.treeMenuImageCollection = new DevExpress.Utils.ImageCollection(this.components);
      this.dbTreeToolTipController = new DevExpress.Utils.ToolTipController(this.components);
      this.treelistPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
      this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
      this.treelistBarManager = new DevExpress.XtraBars.BarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.deletedObjectsImageCollection = new DevExpress.Utils.ImageCollection(this.components);
      this.treePopupImageCollection = new DevExpress.Utils.ImageCollection(this.components);
      this.xlsxSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
      ((System.ComponentModel.ISupportInitialize)(this.metadataEditorSplitContainerControl)).BeginInit();
      this.metadataEditorSplitContainerControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.metadataTreeList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.titleRepositoryItemTextEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.treeMenuImageCollection)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.treelistPopupMenu)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.treelistBarManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.deletedObjectsImageCollection)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.treePopupImageCollection)).BeginInit();
      this.SuspendLayout();
      // 
      // metadataEditorSplitContainerControl
      // 
      this.metadataEditorSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.metadataEditorSplitContainerControl.Location = new System.Drawing.Point(0, 0);
      this.metadataEditorSplitContainerControl.Name = "metadataEditorSplitContainerControl";
      this.metadataEditorSplitContainerControl.Panel1.Controls.Add(this.metadataTreeList);
      this.metadataEditorSplitContainerControl.Panel1.Text = "Panel1";
      this.metadataEditorSplitContainerControl.Panel2.Appearance.BackColor = System.Drawing.Color.White;
      this.metadataEditorSplitContainerControl.Panel2.Appearance.Options.UseBackColor = true;
      this.metadataEditorSplitContainerControl.Panel2.Text = "Panel2";
      this.metadataEditorSplitContainerControl.Size = new System.Drawing.Size(969, 478);
      this.metadataEditorSplitContainerControl.SplitterPosition = 359;
      this.metadataEditorSplitContainerControl.TabIndex = 1;
      this.metadataEditorSplitContainerControl.Text = "splitContainerControl1";
      // 
      // metadataTreeList
      // 
      this.metadataTreeList.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.metadataTreeList.Appearance.FocusedCell.Options.UseBackColor = true;
      this.metadataTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameTreeListColumn});
      this.metadataTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.metadataTreeList.KeyFieldName = "id";
      this.metadataTreeList.Location = new System.Drawing.Point(0, 0);
      this.metadataTreeList.Name = "metadataTreeList";
      this.metadataTreeList.OptionsBehavior.DragNodes = true;
      this.metadataTreeList.OptionsBehavior.Editable = false;
      this.metadataTreeList.OptionsView.ShowHorzLines = false;
      this.metadataTreeList.OptionsView.ShowIndicator = false;
      this.metadataTreeList.OptionsView.ShowVertLines = false;
      this.metadataTreeList.ParentFieldName = "parentId";
      this.metadataTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.titleRepositoryItemTextEdit});
      this.metadataTreeList.SelectImageList = this.treeMenuImageCollection;
      this.metadataTreeList.Size = new System.Drawing.Size(359, 478);
      this.metadataTreeList.TabIndex = 0;
      this.metadataTreeList.ToolTipController = this.dbTreeToolTipController;
      this.metadataTreeList.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.metadataTreeList_GetSelectImage);
      this.metadataTreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.metadataTreeList_NodeCellStyle);
      this.metadataTreeList.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.metadataTreeList_BeforeFocusNode);
      this.metadataTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.metadataTreeList_FocusedNodeChanged);
      this.metadataTreeList.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.metadataTreeList_CalcNodeDragImageIndex);
      this.metadataTreeList.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.metadataTreeList_PopupMenuShowing);
      this.metadataTreeList.DragDrop += new System.Windows.Forms.DragEventHandler(this.metadataTreeList_DragDrop);
      this.metadataTreeList.DragEnter += new System.Windows.Forms.DragEventHandler(this.metadataTreeList_DragEnter);
      this.metadataTreeList.DragOver += new System.Windows.Forms.DragEventHandler(this.metadataTreeList_DragOver);
      this.metadataTreeList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.metadataTreeList_KeyDown);
      this.metadataTreeList.Leave += new System.EventHandler(this.metadataTreeList_Leave);
      this.metadataTreeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.metadataTreeList_MouseUp);
      // 
      // nameTreeListColumn
      // 
      this.nameTreeListColumn.Caption = "Documentation repository";
      this.nameTreeListColumn.ColumnEdit = this.titleRepositoryItemTextEdit;
      this.nameTreeListColumn.FieldName = "name";
      this.nameTreeListColumn.MinWidth = 33;
      this.nameTreeListColumn.Name = "nameTreeListColumn";
      this.nameTreeListColumn.OptionsColumn.AllowSort = false;
      this.nameTreeListColumn.Visible = true;
      this.nameTreeListColumn.VisibleIndex = 0;
      // 
      // titleRepositoryItemTextEdit
      // 
      this.titleRepositoryItemTextEdit.AutoHeight = false;
      this.titleRepositoryItemTextEdit.MaxLength = 64;
      this.titleRepositoryItemTextEdit.Name = "titleRepositoryItemTextEdit";
      this.titleRepositoryItemTextEdit.ValidateOnEnterKey = true;
      this.titleRepositoryItemTextEdit.EditValueChanged += new System.EventHandler(this.titleRepositoryItemTextEdit_EditValueChanged);
      this.titleRepositoryItemTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.titleRepositoryItemTextEdit_KeyDown);
      this.titleRepositoryItemTextEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.titleRepositoryItemTextEdit_KeyUp);
      this.titleRepositoryItemTextEdit.Leave += new System.EventHandler(this.titleRepositoryItemTextEdit_Leave);
      this.titleRepositoryItemTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.titleRepositoryItemTextEdit_Validating);
      // 
      // treeMenuImageCollection
      // 
      this.treeMenuImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("treeMenuImageCollection.ImageStream")));
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.folder_16, "folder", typeof(global::Brivitro.Properties.Resources), 0, "folder_16");
      this.treeMenuImageCollection.Images.SetKeyName(0, "folder");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.folder_open_16, "folder_open", typeof(global::Brivitro.Properties.Resources), 1, "folder_open_16");
      this.treeMenuImageCollection.Images.SetKeyName(1, "folder_open");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.function_16, "function", typeof(global::Brivitro.Properties.Resources), 2, "function_16");
      this.treeMenuImageCollection.Images.SetKeyName(2, "function");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.function_deleted_16, "function_deleted", typeof(global::Brivitro.Properties.Resources), 3, "function_deleted_16");
      this.treeMenuImageCollection.Images.SetKeyName(3, "function_deleted");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.function_new_16, "function_new", typeof(global::Brivitro.Properties.Resources), 4, "function_new_16");
      this.treeMenuImageCollection.Images.SetKeyName(4, "function_new");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.function_updated_16, "function_updated", typeof(global::Brivitro.Properties.Resources), 5, "function_updated_16");
      this.treeMenuImageCollection.Images.SetKeyName(5, "function_updated");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.module_16, "module", typeof(global::Brivitro.Properties.Resources), 6, "module_16");
      this.treeMenuImageCollection.Images.SetKeyName(6, "module");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.procedure_16, "procedure", typeof(global::Brivitro.Properties.Resources), 7, "procedure_16");
      this.treeMenuImageCollection.Images.SetKeyName(7, "procedure");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.procedure_deleted_16, "procedure_deleted", typeof(global::Brivitro.Properties.Resources), 8, "procedure_deleted_16");
      this.treeMenuImageCollection.Images.SetKeyName(8, "procedure_deleted");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.procedure_new_16, "procedure_new", typeof(global::Brivitro.Properties.Resources), 9, "procedure_new_16");
      this.treeMenuImageCollection.Images.SetKeyName(9, "procedure_new");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.procedure_updated_16, "procedure_updated", typeof(global::Brivitro.Properties.Resources), 10, "procedure_updated_16");
      this.treeMenuImageCollection.Images.SetKeyName(10, "procedure_updated");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.table_16, "table", typeof(global::Brivitro.Properties.Resources), 11, "table_16");
      this.treeMenuImageCollection.Images.SetKeyName(11, "table");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.table_deleted_16, "table_deleted", typeof(global::Brivitro.Properties.Resources), 12, "table_deleted_16");
      this.treeMenuImageCollection.Images.SetKeyName(12, "table_deleted");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.table_new_16, "table_new", typeof(global::Brivitro.Properties.Resources), 13, "table_new_16");
      this.treeMenuImageCollection.Images.SetKeyName(13, "table_new");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.table_updated_16, "table_updated", typeof(global::Brivitro.Properties.Resources), 14, "table_updated_16");
      this.treeMenuImageCollection.Images.SetKeyName(14, "table_updated");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.view_16, "view", typeof(global::Brivitro.Properties.Resources), 15, "view_16");
      this.treeMenuImageCollection.Images.SetKeyName(15, "view");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.view_new_16, "view_new", typeof(global::Brivitro.Properties.Resources), 16, "view_new_16");
      this.treeMenuImageCollection.Images.SetKeyName(16, "view_new");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.view_updated_16, "view_updated", typeof(global::Brivitro.Properties.Resources), 17, "view_updated_16");
      this.treeMenuImageCollection.Images.SetKeyName(17, "view_updated");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.view_deleted_16, "view_deleted", typeof(global::Brivitro.Properties.Resources), 18, "view_deleted_16");
      this.treeMenuImageCollection.Images.SetKeyName(18, "view_deleted");
      this.treeMenuImageCollection.InsertImage(global::Brivitro.Properties.Resources.documentation_16, "database", typeof(global::Brivitro.Properties.Resources), 19, "documentation_16");
      this.treeMenuImageCollection.Images.SetKeyName(19, "database");
      // 
      // dbTreeToolTipController
      // 
      this.dbTreeToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.dbTreeToolTipController_GetActiveObjectInfo);
      // 
      // treelistPopupMenu
      // 
      this.treelistPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4)});
      this.treelistPopupMenu.Manager = this.treelistBarManager;
      this.treelistPopupMenu.MenuCaption = "Test1";
      this.treelistPopupMenu.Name = "treelistPopupMenu";
      this.treelistPopupMenu.ShowCaption = true;
      // 
      // barButtonItem1
      // 
      this.barButtonItem1.Caption = "barButtonItem1";
      this.barButtonItem1.Id = 1;
      this.barButtonItem1.Name = "barButtonItem1";
      // 
      // barButtonItem2
      // 
      this.barButtonItem2.Caption = "barButtonItem2";
      this.barButtonItem2.Id = 2;
      this.barButtonItem2.Name = "barButtonItem2";
      // 
      // barButtonItem3
      // 
      this.barButtonItem3.Caption = "barButtonItem3";
      this.barButtonItem3.Id = 3;
      this.barButtonItem3.Name = "barButtonItem3";
      // 
      // barButtonItem4
      // 
      this.barButtonItem4.Caption = "barButtonItem4";
      this.barButtonItem4.Id = 4;
      this.barButtonItem4.Name = "barButtonItem4";
      // 
      // treelistBarManager
      // 
      this.treelistBarManager.DockControls.Add(this.barDockControlTop);
      this.treelistBarManager.DockControls.Add(this.barDockControlBottom);
      this.treelistBarManager.DockControls.Add(this.barDockControlLeft);
      this.treelistBarManager.DockControls.Add(this.barDockControlRight);
      this.treelistBarManager.Form = this;
      this.treelistBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4});
      this.treelistBarManager.MaxItemId = 5;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Size = new System.Drawing.Size(969, 0);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 478);
      this.barDockControlBottom.Size = new System.Drawing.Size(969, 0);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 478);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(969, 0);
      this.barDockControlRight.Size = new System.Drawing.Size(0, 478);
      // 
      // deletedObjectsImageCollection
      // 
      this.deletedObjectsImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("deletedObjectsImageCollection.ImageStream")));
      this.deletedObjectsImageCollection.Images.SetKeyName(0, "database_deleted.png");
      this.deletedObjectsImageCollection.Images.SetKeyName(1, "function_deleted.png");
      this.deletedObjectsImageCollection.Images.SetKeyName(2, "procedure_deleted.png");
      this.deletedObjectsImageCollection.Images.SetKeyName(3, "table_deleted.png");
      this.deletedObjectsImageCollection.Images.SetKeyName(4, "view_deleted.png");
      // 
      // treePopupImageCollection
      // 
      this.treePopupImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("treePopupImageCollection.ImageStream")));
      this.treePopupImageCollection.InsertImage(global::Brivitro.Properties.Resources.module_add_16, "module_add_16", typeof(global::Brivitro.Properties.Resources), 0);
      this.treePopupImageCollection.Images.SetKeyName(0, "module_add_16");
      this.treePopupImageCollection.InsertImage(global::Brivitro.Properties.Resources.refresh_16, "refresh_16", typeof(global::Brivitro.Properties.Resources), 1);
      this.treePopupImageCollection.Images.SetKeyName(1, "refresh_16");
      this.treePopupImageCollection.InsertImage(global::Brivitro.Properties.Resources.delete_16, "delete_16", typeof(global::Brivitro.Properties.Resources), 2);
      this.treePopupImageCollection.Images.SetKeyName(2, "delete_16");
      this.treePopupImageCollection.InsertImage(global::Brivitro.Properties.Resources.import_objects_16, "import_objects_16", typeof(global::Brivitro.Properties.Resources), 3);
      this.treePopupImageCollection.Images.SetKeyName(3, "import_objects_16");
      this.treePopupImageCollection.InsertImage(global::Brivitro.Properties.Resources.generate_documentation_16, "generate_documentation_16", typeof(global::Brivitro.Properties.Resources), 4);
      this.treePopupImageCollection.Images.SetKeyName(4, "generate_documentation_16");
      this.treePopupImageCollection.InsertImage(global::Brivitro.Properties.Resources.edit_16, "edit_16", typeof(global::Brivitro.Properties.Resources), 5);
      this.treePopupImageCollection.Images.SetKeyName(5, "edit_16");
      // 
      // xlsxSaveFileDialog
      // 
      this.xlsxSaveFileDialog.Filter = "Excel files (.xlsx)|*.xlsx|Excel files (.xls)|*.xls";
      // 
      // MetadataEditorUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.Controls.Add(this.metadataEditorSplitContainerControl);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "MetadataEditorUserControl";
      this.Size = new System.Drawing.Size(969, 478);
      this.Load += new System.EventHandler(this.MetadataEditorUserControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.metadataEditorSplitContainerControl)).EndInit();
      this.metadataEditorSplitContainerControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.metadataTreeList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.titleRepositoryItemTextEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.treeMenuImageCollection)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.treelistPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.treelistBarManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.deletedObjectsImageCollection)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.treePopupImageCollection)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
