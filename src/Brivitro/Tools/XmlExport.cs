/*
 * Writes a static, browsable XML documentation site for database metadata into the current working
 * directory. Each page is a new document with an XSL stylesheet instruction, filled from DB
 * queries and row wrappers, and saved under a relative path. The link helpers build those paths
 * and create their folders as they go. Export runs two jobs at once: one writes index.xml from the
 * in-memory menu tree, and the other writes the detail and list pages for a single database. Pages
 * point to each other through src attributes that hold those relative paths without the ".xml"
 * extension, which is added only when a file is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Classes;
using System.Xml.Linq;
using Brivitro.Data.MetadataServer;
using Brivitro.MenuTree;
using System.IO;
using System.Data;
using Brivitro.Classes.Synch;
using Brivitro.Data;
using System.Threading.Tasks;
using Brivitro.Classes.Synchronize;

namespace Brivitro.Tools
{
    /// <summary>
    /// One instance has no state of its own, so the only data shared by the two parallel export
    /// jobs is the static name fields below and the file system.
    /// </summary>
    public class XmlExport
    {
        /// <summary>
        /// Shared, writable static names used for attributes and breadcrumb elements in every
        /// generated page; assigning a new value changes the output of every instance.
        /// </summary>
        public static string src = "src";
        public static string name = "name";
        public static string type = "type";
        public static string breadcrumbs = "Breadcrumbs";
        public static string breadcrumb = "Breadcrumb";

        /// <summary>
        /// The tree job walks every node in the list, but the detail job receives only the id of
        /// the first node, so only that database gets detail pages.
        /// </summary>
        public void Export(List<DBTreeNode> databaseNodes)
        {
            try
            {
                // The databaseNodes[0] lookup runs inside the second task's lambda, so an empty
                // list throws inside that task instead of here.
                var tasks = new List<Task>();
                tasks.Add(Task.Factory.StartNew(() => ExportTree(databaseNodes)));
                tasks.Add(Task.Factory.StartNew(() => ExportDatabases(databaseNodes[0].DatabaseId)));
                // WaitAll blocks until both tasks finish and throws an AggregateException if
                // either failed; the catch then shows that wrapper's message, with the full text
                // as details.
                Task.WaitAll(tasks.ToArray());
            }
            catch (Exception e)
            {
                CustomMessageBox.CustomMessageBoxForm.Show(e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error, e.ToString());
            }
        }

        /// <summary>
        /// Builds an empty page skeleton: an xml-stylesheet instruction that points to a relative
        /// index.xsl, and a DataDocumenter root that declares the xsi prefix. Each call returns a
        /// separate document, so pages never share nodes.
        /// </summary>
        private XDocument CreateXmlDocWithHeader()
        {
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";

            return new XDocument(
                        new XProcessingInstruction("xml-stylesheet", "type='text/xsl' href='index.xsl'"),
                        new XElement("DataDocumenter",
                            new XAttribute(XNamespace.Xmlns + "xsi", xsi)));
        }

        /// <summary>
        /// Builds index.xml from the menu tree alone, with no database queries. It lists every
        /// database, its module folder with each module's four object groups, and the
        /// database-level object groups, and every entry carries a src link.
        /// </summary>
        private void ExportTree(List<DBTreeNode> databaseNodes)
        {
            var indexDocument = CreateXmlDocWithHeader();
            
            // The Generated element holds today's date only, formatted by PrepareValue.
            indexDocument.Root.Add(
                new XElement("Global",
                            new XElement("Product", "Brivitro",
                                new XAttribute(src, "http://brivitro.example")),
                            new XElement("Generated", PrepareValue.SetDateWithFormatting(DateTime.Today))),
                        new XElement("Databases",
                            from database in databaseNodes
                            select new XElement("Database",
                                        new XAttribute(name, database.Name),
                                        new XAttribute(src, CreateLink(ObjectTypeEnum.ObjectType.Database, database.Id)),
                                        new XElement("Modules",
                                            new XAttribute(src, CreateLinkForList(ObjectTypeEnum.ObjectType.Module, database.Id, isInDatabase:true)),
                                            from module in database.Nodes.Where(x => x.ObjectType == ObjectTypeEnum.ObjectType.Folder_Module_In_Database).FirstOrDefault().Nodes
                                            select new XElement("Module",
                                                            new XAttribute(name, module.Name),
                                                            new XAttribute(src, CreateLink(ObjectTypeEnum.ObjectType.Module, module.Id)), 
                                                            CreateNode(module, ObjectTypeEnum.ObjectType.Table, module.Id),
                                                            CreateNode(module, ObjectTypeEnum.ObjectType.View, module.Id),
                                                            CreateNode(module, ObjectTypeEnum.ObjectType.Procedure, module.Id),
                                                            CreateNode(module, ObjectTypeEnum.ObjectType.Function, module.Id)
                                            )
                                        ),
                                        CreateNode(database, ObjectTypeEnum.ObjectType.Table),
                                        CreateNode(database, ObjectTypeEnum.ObjectType.View),
                                        CreateNode(database, ObjectTypeEnum.ObjectType.Procedure),
                                        CreateNode(database, ObjectTypeEnum.ObjectType.Function)
                                    )
                                )
                            );
            // Saved under a bare relative name, so the file lands in the process's current
            // directory next to the generated subfolders.
            indexDocument.Save("index.xml");
        }

        /// <summary>
        /// Builds one object-group element, such as all tables, from the owner's tree node. The
        /// owner must have a child node whose Name equals the group's menu text. A null moduleId
        /// means the owner is a database, so the group's list link goes under the database path;
        /// otherwise the list link goes under the module path, and each item link is placed under
        /// that module.
        /// </summary>
        private XElement CreateNode(DBTreeNode ownerNode, ObjectTypeEnum.ObjectType objectType, int? moduleId = null)
        {
            string nameInTree = ObjectTypeEnum.TypeToStringForMenu(objectType);
            // The child element name is the menu text minus its last character; menu text "Tables"
            // would give "Table".
            string nameSingle = nameInTree.Substring(0, nameInTree.Length - 1);
            return
                new XElement(nameInTree,
                    new XAttribute(src, CreateLinkForList(objectType, ownerNode.Id, moduleId == null)),
                    from objectRow in (ownerNode.Nodes.Where(x => x.Name == nameInTree).FirstOrDefault().Nodes)
                    select
                        new XElement(nameSingle,
                                new XAttribute(name, objectRow.Name),
                                new XAttribute(src, CreateLink(objectType, objectRow.Id, moduleId))
                            )
                        );
        }

        /// <summary>
        /// Returns a bare marker element for true and null for false. XElement skips null content,
        /// so a false flag leaves no element at all.
        /// </summary>
        private XElement CreateBoolNode(string elementName, bool value)
        {
            return value ? new XElement(elementName) : null;
        }

        /// <summary>
        /// Produces a Row element whose name attribute is the label and whose text is the value.
        /// Null or empty values return null, so the row is left out of the output.
        /// </summary>
        private XElement CreateStringNode(string elementName, string value)
        {
            return !String.IsNullOrEmpty(value) ? new XElement("Row",
                new XAttribute(name, elementName), value) : null;
        }

        #region Breadcrumb
        /// <summary>
        /// Builds the breadcrumb trail for an object page. It starts with the database crumb. For a
        /// module member it then adds the database's module folder, the module, and the object-type
        /// folder under that module; otherwise it adds the object-type folder under the database.
        /// It ends with the object itself.
        /// </summary>
        private XElement AddBreadcrumbs(ObjectTypeEnum.ObjectType objectType, DatabaseRow databaseRow, ObjectRow objectRow, ModuleRow moduleRow = null)
        {
            var list = new XElement(breadcrumbs, 
                                    CreateBreadcrumb(ObjectTypeEnum.ObjectType.Database, databaseRow.Id, databaseRow.Title, isInDatabase: true));

            if (moduleRow != null)
            {
                // The first crumb here is a folder crumb because it has no name; it links to the
                // module list of the database, using the database id.
                list.Add(CreateBreadcrumb(ObjectTypeEnum.ObjectType.Module, databaseRow.Id, isInDatabase: true),
                        CreateBreadcrumb(ObjectTypeEnum.ObjectType.Module, moduleRow.Id, moduleRow.Title, isInDatabase: true)
                    );
                // isInDatabase false makes the folder link use the module path and module id, not
                // the database path.
                list.Add(CreateBreadcrumb(objectType, moduleRow.Id, isInDatabase: false));
            }
            else
            {
                list.Add(CreateBreadcrumb(objectType, databaseRow.Id, isInDatabase: true));
            }
            // The final crumb goes through CreateLink without a module id, so its src is the
            // database-level object path even for a module member.
            list.Add(CreateBreadcrumb(objectType, objectRow.ObjectId, objectRow.Name, isInDatabase: true));
            return list;
        }

        /// <summary>
        /// A crumb with no name is a folder crumb: its text is the type's menu text, its type is
        /// "Folder", and its src is a list link, chosen by isInDatabase. A crumb with a name is an
        /// item crumb: its type is the type's singular text, and its src comes from CreateLink,
        /// where isInDatabase is ignored.
        /// </summary>
        private XElement CreateBreadcrumb(ObjectTypeEnum.ObjectType objectType, int? id, string name = null, bool isInDatabase = true)
        {
            string nodeType = null;
            string link = null;
            if (name == null)
            {
                nodeType = "Folder";
                name = ObjectTypeEnum.TypeToStringForMenu(objectType);
                link = CreateLinkForList(objectType, id, isInDatabase);
            }
            else
            {
                nodeType = ObjectTypeEnum.TypeToStringForSingle(objectType);
                link = CreateLink(objectType, id);
            }
            return new XElement(breadcrumb,
                                    new XAttribute(type, nodeType),
                                    new XAttribute(src, link),
                                    name);
        }
        #endregion


        /// <summary>
        /// Builds the src attribute for the other table in a relation. It returns null when that
        /// table is the current one, so a self-relation gets no link.
        /// </summary>
        private XAttribute CreateLinkForTableRelation(int tableInRelationId, int tableId, int? moduleId)
        {
            // If the related table is not in the current module, the module id is dropped so that
            // the link goes to the database-level page for that table.
            if (!ObjectRow.IsInModule(ObjectTypeEnum.ObjectType.Table, tableInRelationId, moduleId))
            {
                moduleId = null;
            }
            return tableId == tableInRelationId ? null :
                                new XAttribute(src, CreateLink(ObjectTypeEnum.ObjectType.Table, tableInRelationId, moduleId));
        }

        /// <summary>
        /// Returns a relative, forward-slash path without an extension, and creates its folder on
        /// disk as a side effect. Databases and modules use "type folder/id/singular name", so
        /// database 5 gives "&lt;type&gt;/5/&lt;single&gt;". Other objects use "type folder/id",
        /// placed under "modules/&lt;moduleId&gt;" when a module id is given. Table 12 in module 3
        /// gives "modules/3/&lt;type&gt;/12"; with no module it gives "&lt;type&gt;/12".
        /// </summary>
        private string CreateLink(ObjectTypeEnum.ObjectType objectType, int? id, int? moduleId = null)
        {
            string linkPath = null;
            string linkName = null;
            if (objectType == ObjectTypeEnum.ObjectType.Database ||
                objectType == ObjectTypeEnum.ObjectType.Module
                )
            {
                linkPath = Path.Combine(
                                ObjectTypeEnum.TypeToStringLower(objectType),
                                id.ToString()
                           );
                linkName = ObjectTypeEnum.TypeToStringForSingleLower(objectType);
            }
            else
            {
                // Path.Combine ignores an empty first segment, so without a module the path is the
                // type folder alone.
                var moduleLinkPart = moduleId != null ? Path.Combine("modules", moduleId.ToString()) : String.Empty;
                linkPath = Path.Combine(
                                moduleLinkPart,
                                ObjectTypeEnum.TypeToStringLower(objectType)
                            );
                linkName = id.ToString();
            }
            // The folder must exist before any caller saves to the returned path plus ".xml". Both
            // parallel jobs reach this point, and CreateDirectory does nothing when the folder
            // already exists.
            CreateDirIfNotExists(linkPath);
            // Path.Combine uses backslashes on Windows; they are replaced so that the value also
            // works as a relative URL in the src attributes.
            return Path.Combine(linkPath, linkName).Replace("\\", "/");
        }

        /// <summary>
        /// Returns the path of a list page: the database or module folder for the given id, then
        /// the lowercase type name of the list. Tables in database 5 give
        /// "&lt;database&gt;/5/&lt;table&gt;". The folder is created here, and callers add ".xml"
        /// when saving.
        /// </summary>
        private string CreateLinkForList(ObjectTypeEnum.ObjectType objectType, int? id, bool isInDatabase = true)
        {
            string linkPath = Path.Combine(
                                            isInDatabase ? 
                                            ObjectTypeEnum.TypeToStringLower(ObjectTypeEnum.ObjectType.Database) :
                                            ObjectTypeEnum.TypeToStringLower(ObjectTypeEnum.ObjectType.Module), 
                                            id.ToString()
                               );
            CreateDirIfNotExists(linkPath);

            string linkName = ObjectTypeEnum.TypeToStringLower(objectType);
            return Path.Combine(linkPath, linkName).Replace("\\", "/");
        }

        private void CreateDirIfNotExists(string dir)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        #region Database
        /// <summary>
        /// Writes every page for one database, in this order: the database page, its module list
        /// and four object lists, the lists and detail pages for each module, the module pages, and
        /// finally the database-level detail pages. Module pages go under "modules/&lt;id&gt;"
        /// paths and database-level pages under type paths, so the two sets don't overwrite each
        /// other.
        /// </summary>
        private void ExportDatabases(int dbId)
        {
            // The second constructor argument is true here; the loaded row supplies ObjectsCount,
            // which is used below for the per-type counts.
            DatabaseRow databaseRow = new DatabaseRow(DB.database.GetDataByIdWithCounter(dbId), true);
            // The module query runs once, when this line runs. The ModuleRow projection is
            // deferred, so it runs again each time moduleList is enumerated, both below and in the
            // ForEach.
            IEnumerable<ModuleRow> moduleList = from DataRowView module in DB.module.GetDataByDatabaseWithoutDescription(databaseRow.Id.Value)
                                                select new ModuleRow(module);

            var databaseDocument = CreateXmlDocWithHeader();
            XElement databaseRoot = databaseDocument.Root;
            databaseRoot.Add(
                new XElement(breadcrumbs,
                        CreateBreadcrumb(ObjectTypeEnum.ObjectType.Database, databaseRow.Id, databaseRow.Title, isInDatabase: true)
                ),
                new XElement("Informations",
                    new XElement("Name", databaseRow.Title),
                    new XElement("TableData",
                        new XElement("Row",
                            new XAttribute(name, "Host"), databaseRow.Host),
                        new XElement("Row",
                            new XAttribute(name, "Database"), databaseRow.Name),
                        new XElement("Row",
                            new XAttribute(name, "DBMS"), DatabaseTypeEnum.TypeToStringForDisplay(databaseRow.TypeGeneral))
                    ),
                    new XElement("Description", PrepareValue.HtmlTextToXml(databaseRow.Description))
                ),
                new XElement("Modules",
                    from moduleRow in moduleList
                    select
                        new XElement("Module",
                            new XAttribute(src, CreateLink(ObjectTypeEnum.ObjectType.Module, moduleRow.Id)),
                            moduleRow.Title
                        )
                ),
                new XElement("DatabaseObjects",
                    from count in databaseRow.ObjectsCount
                    select
                        new XElement("Object",
                            new XAttribute(src, CreateLinkForList(count.ObjectType, databaseRow.Id)),
                            new XAttribute("count", count.Counter), 
                            ObjectTypeEnum.TypeToStringForMenu(count.ObjectType)
                        )
                )
            );

            // The database page path is CreateLink's result for the database plus ".xml"; the same
            // path without the extension is the src that other pages use.
            databaseDocument.Save(CreateLink(ObjectTypeEnum.ObjectType.Database, databaseRow.Id) + ".xml");

            // These lists cover the whole database; the ForEach below adds the same four lists
            // scoped to each module.
            ExportModulesList(databaseRow);
            ExportObjectList(ObjectTypeEnum.ObjectType.Table, databaseRow);
            ExportObjectList(ObjectTypeEnum.ObjectType.View, databaseRow);
            ExportObjectList(ObjectTypeEnum.ObjectType.Procedure, databaseRow);
            ExportObjectList(ObjectTypeEnum.ObjectType.Function, databaseRow);

            // For each module, writes its four object lists, then detail pages for its tables,
            // views, procedures and functions, all placed under that module's path.
            moduleList.ToList().ForEach(moduleRow =>
                {
                    ExportObjectList(ObjectTypeEnum.ObjectType.Table, databaseRow, moduleRow);
                    ExportObjectList(ObjectTypeEnum.ObjectType.View, databaseRow, moduleRow);
                    ExportObjectList(ObjectTypeEnum.ObjectType.Procedure, databaseRow, moduleRow);
                    ExportObjectList(ObjectTypeEnum.ObjectType.Function, databaseRow, moduleRow);
                    ExportTables(databaseRow, moduleRow);
                    ExportViews(databaseRow, moduleRow);
                    ExportProcedures(ObjectTypeEnum.ObjectType.Procedure, databaseRow, moduleRow);
                    ExportProcedures(ObjectTypeEnum.ObjectType.Function, databaseRow, moduleRow);
                });

            // The module pages and the database-level detail pages are written after the module
            // loop; none of these steps reads the others' files.
            ExportModules(databaseRow);
            ExportTables(databaseRow);
            ExportViews(databaseRow);
            ExportProcedures(ObjectTypeEnum.ObjectType.Procedure, databaseRow);
            ExportProcedures(ObjectTypeEnum.ObjectType.Function, databaseRow);
        }

        /// <summary>
        /// Writes the database's module list page. It runs its own query rather than reusing the
        /// module list built in ExportDatabases.
        /// </summary>
        private void ExportModulesList(DatabaseRow databaseRow)
        {
            var modulesListDocument = CreateXmlDocWithHeader();
            modulesListDocument.Root.Add(
                new XElement(breadcrumbs,
                        CreateBreadcrumb(ObjectTypeEnum.ObjectType.Database, databaseRow.Id, databaseRow.Title, isInDatabase: true),
                        CreateBreadcrumb(ObjectTypeEnum.ObjectType.Module, databaseRow.Id, isInDatabase: true)
                ),
                new XElement("Modules",
                    from DataRowView module in DB.module.GetDataByDatabaseWithoutDescription(databaseRow.Id.Value)
                    let moduleRow = new ModuleRow(module)
                    select
                        new XElement("Module",
                            new XAttribute(src, CreateLink(ObjectTypeEnum.ObjectType.Module, moduleRow.Id)),
                            moduleRow.Title
                        )
                )
            );
            // Saved at the database's module list path, the same target the database folder crumb
            // links to.
            modulesListDocument.Save(CreateLinkForList(ObjectTypeEnum.ObjectType.Module, databaseRow.Id) + ".xml");
        }

        /// <summary>
        /// Writes the list page for one object type across the whole database, with a breadcrumb
        /// back to the database.
        /// </summary>
        private void ExportObjectList(ObjectTypeEnum.ObjectType objectType, DatabaseRow databaseRow)
        {
            DataView sourceRow = null;
            int databaseId = databaseRow.Id.Value;
            // Only the four listed types load data; any other type leaves sourceRow null, and
            // CreateList cannot enumerate null, so callers pass only these four.
            switch (objectType)
            {
                case ObjectTypeEnum.ObjectType.Table: sourceRow = DB.table.GetTablesByDatabaseWithoutDescription(databaseId); break;
                case ObjectTypeEnum.ObjectType.View: sourceRow = DB.table.GetViewsByDatabaseWithoutDescription(databaseId); break;
                case ObjectTypeEnum.ObjectType.Procedure: sourceRow = DB.procedure.GetProceduresByDatabaseWithoutDescription(databaseId); break;
                case ObjectTypeEnum.ObjectType.Function: sourceRow = DB.procedure.GetFunctionsByDatabaseWithoutDescription(databaseId); break;
            }

            var databaseListDocument = CreateXmlDocWithHeader();
            databaseListDocument.Root.Add(
                new XElement(breadcrumbs,
                        CreateBreadcrumb(ObjectTypeEnum.ObjectType.Database, databaseRow.Id, databaseRow.Title, isInDatabase: true),
                        CreateBreadcrumb(objectType, databaseRow.Id, isInDatabase: true)
                ),
                CreateList(objectType, sourceRow)
            );
            databaseListDocument.Save(CreateLinkForList(objectType, databaseId) + ".xml");
        }

        /// <summary>
        /// Module-scoped overload: it runs the module query for the type, adds a four-level
        /// breadcrumb, and passes the module id to CreateList so that item links go under the
        /// module path.
        /// </summary>
        private void ExportObjectList(ObjectTypeEnum.ObjectType objectType, DatabaseRow databaseRow, ModuleRow moduleRow)
        {
            DataView sourceRow = null;

            int moduleId = moduleRow.Id;
            switch (objectType)
            {
                case ObjectTypeEnum.ObjectType.Table: sourceRow = DB.table.GetTablesByModuleWithoutDescription(moduleId); break;
                case ObjectTypeEnum.ObjectType.View: sourceRow = DB.table.GetViewsByModuleWithoutDescription(moduleId); break;
                case ObjectTypeEnum.ObjectType.Procedure: sourceRow = DB.procedure.GetProceduresByModuleWithoutDescription(moduleId); break;
                case ObjectTypeEnum.ObjectType.Function: sourceRow = DB.procedure.GetFunctionsByModuleWithoutDescription(moduleId); break;
            }
            var moduleListDocument = CreateXmlDocWithHeader();
            moduleListDocument.Root.Add(
                new XElement(breadcrumbs,
                        CreateBreadcrumb(ObjectTypeEnum.ObjectType.Database, databaseRow.Id, databaseRow.Title, isInDatabase: true),
                        CreateBreadcrumb(ObjectTypeEnum.ObjectType.Module, databaseRow.Id, isInDatabase: true),
                        CreateBreadcrumb(ObjectTypeEnum.ObjectType.Module, moduleRow.Id, moduleRow.Title, isInDatabase: true),
                        CreateBreadcrumb(objectType, moduleRow.Id, isInDatabase: false)
                ),
                CreateList(objectType, sourceRow, moduleId)
            );
            // isInDatabase false saves the list in the module folder for this module id, matching
            // the last breadcrumb's link.
            moduleListDocument.Save(CreateLinkForList(objectType, moduleId, isInDatabase:false) + ".xml");
        }

        /// <summary>
        /// Builds a group element with one child per row. Id is a running position starting at 1,
        /// not the object's database id. The counter is captured by the query, and XElement
        /// enumerates it immediately, so rows are numbered in DataView order.
        /// </summary>
        private XElement CreateList(ObjectTypeEnum.ObjectType objectType, DataView source, int? moduleId = null)
        {
            int elementOrder = 1;
            return new XElement(ObjectTypeEnum.TypeToStringForMenu(objectType),
                            from DataRowView objectsRow in source
                            let objectRow = new ObjectRow(objectsRow)
                            select new XElement(ObjectTypeEnum.TypeToStringForSingle(objectType),
                                new XElement("Id", elementOrder++),
                                new XElement("Schema", objectRow.Schema),
                                new XElement("Name", objectRow.Name,
                                              new XAttribute(src, CreateLink(objectType, objectRow.ObjectId, moduleId))),
                                new XElement("Title", objectRow.Title)
                        ));
        }


        #endregion




        #region Module
        /// <summary>
        /// Writes one page per module in the database, with its title, description converted from
        /// HTML, and four object tables. The query uses the full module data, including
        /// descriptions, unlike the list queries.
        /// </summary>
        private void ExportModules(DatabaseRow databaseRow)
        {
            var modules = from DataRowView module in DB.module.GetDataByDatabase(databaseRow.Id.Value)
                          select new ModuleRow(module, true);
            modules.ToList().ForEach(module =>
            {
                var moduleDocument = CreateXmlDocWithHeader();
                XElement moduleRoot = moduleDocument.Root;
                moduleRoot.Add(
                    new XElement(breadcrumbs,
                        CreateBreadcrumb(ObjectTypeEnum.ObjectType.Database, databaseRow.Id, databaseRow.Title, isInDatabase: true),
                        CreateBreadcrumb(ObjectTypeEnum.ObjectType.Module, databaseRow.Id, isInDatabase: true),
                        CreateBreadcrumb(ObjectTypeEnum.ObjectType.Module, module.Id, module.Title, isInDatabase: true)
                    ),
                    new XElement("Informations",
                        new XElement("Name", module.Title),
                        new XElement("Description", PrepareValue.HtmlTextToXml(module.Description))
                    ),
                    CreateModuleObjectNode(module.Id, ObjectTypeEnum.ObjectType.Table),
                    CreateModuleObjectNode(module.Id, ObjectTypeEnum.ObjectType.View),
                    CreateModuleObjectNode(module.Id, ObjectTypeEnum.ObjectType.Procedure),
                    CreateModuleObjectNode(module.Id, ObjectTypeEnum.ObjectType.Function)
                );
                // Each module page is saved at the module's CreateLink path, the same target the
                // module crumbs and the module list link to.
                moduleDocument.Save(CreateLink(ObjectTypeEnum.ObjectType.Module, module.Id) + ".xml");
            });
        }


        /// <summary>
        /// Builds one object table for a module page. Any type other than the four handled leaves
        /// sourceData null, so enumerating it would fail.
        /// </summary>
        private XElement CreateModuleObjectNode(int moduleId, ObjectTypeEnum.ObjectType objectType)
        {
            DataView sourceData = null;
            switch (objectType)
            {
                case ObjectTypeEnum.ObjectType.Table: sourceData = DB.table.GetTablesByModuleWithoutDescription(moduleId); break;
                case ObjectTypeEnum.ObjectType.View: sourceData = DB.table.GetViewsByModuleWithoutDescription(moduleId); break;
                case ObjectTypeEnum.ObjectType.Procedure: sourceData = DB.procedure.GetProceduresByModuleWithoutDescription(moduleId); break;
                case ObjectTypeEnum.ObjectType.Function: sourceData = DB.procedure.GetFunctionsByModuleWithoutDescription(moduleId); break;
            }

            // Numbered from 1 in row order, as in CreateList. Item links here get no module id, so
            // they point to database-level object pages.
            int elementOrder = 1;
            return new XElement(ObjectTypeEnum.TypeToStringForMenu(objectType),
                            from DataRowView selectedObject in sourceData
                            let objectData = new ObjectRow(selectedObject)
                            select
                                new XElement("Row",
                                    new XElement("Id", elementOrder++),
                                    new XElement("Name", objectData.Name,
                                                  new XAttribute(src, CreateLink(objectType, objectData.ObjectId))),
                                    new XElement("Title", objectData.Title)
                        ));
        }
        #endregion

        #region Table
        /// <summary>
        /// Writes one detail page per table, either for a module's tables or for the whole
        /// database. Each page has breadcrumbs, basic data, and numbered sections for columns,
        /// relations, unique keys and triggers.
        /// </summary>
        private void ExportTables(DatabaseRow databaseRow, ModuleRow moduleRow = null)
        {
            DataView tables;
            if (moduleRow != null)
                tables = DB.table.GetTablesByModule(moduleRow.Id);
            else
                tables = DB.table.GetTablesByDatabase(databaseRow.Id.Value);

            IEnumerable<ObjectRow> tableList = from DataRowView view in tables
                                               select new ObjectRow(view);

            // The module id is kept as a nullable int so that database-level pages pass null to
            // every link helper.
            int? moduleId = moduleRow == null ? null : (int?) moduleRow.Id;

            tableList.ToList().ForEach(table =>
            {
                var tableDocument = CreateXmlDocWithHeader();
                // Declared inside the loop body, so the four counters start again at 1 for each
                // table page.
                int columnOrder = 1, relationOrder = 1, uniqueKeysOrder = 1, triggerOrder = 1;
                XElement tableRoot = tableDocument.Root;
                tableRoot.Add(
                    AddBreadcrumbs(ObjectTypeEnum.ObjectType.Table, databaseRow, table, moduleRow),
                    new XElement("Informations",
                        new XElement("Name", table.DisplayedName),
                        new XElement("TableData",
                            new XElement("Row",
                                new XAttribute(name, "Schema"), table.Schema),
                            new XElement("Row",
                                new XAttribute(name, "Name"), table.Name),
                            CreateStringNode("Title", table.Title)
                        ),
                        new XElement("Description", PrepareValue.HtmlTextToXml(table.Description))
                    ),
                    new XElement("Columns",
                        from DataRowView column in DB.column.GetDataByTable(table.ObjectId)
                        let columnRow = new ColumnRow(column)
                        select
                            new XElement("Column",
                                new XElement("Id", columnOrder++),
                                CreateBoolNode("PK", columnRow.IsPk),
                                new XElement("Name", columnRow.Name),
                                new XElement("Title", columnRow.Title),
                                new XElement("DataType", columnRow.DataType),
                                new XElement("Description", columnRow.Description)
                            )
                    ),
                    new XElement("Relations",
                        from DataRowView relation in DB.relation.GetDataByTable(table.ObjectId)
                        let relationRow = new RelationRow(relation, true)
                        select
                            new XElement("Relation",
                                new XElement("Id", relationOrder++),
                                new XElement("ForeignTable", relationRow.FKTable,
                                        CreateLinkForTableRelation(relationRow.FKTableId, table.ObjectId, moduleId)),
                                new XElement("PrimaryTable", relationRow.PKTable,
                                        CreateLinkForTableRelation(relationRow.PKTableId, table.ObjectId, moduleId)),
                                new XElement("Join", relationRow.JoinCondition),
                                new XElement("FK", relationRow.Name),
                                new XElement("Description", relationRow.Description)
                            )
                    ),
                    new XElement("UniqueKeys",
                        from DataRowView uniqueConstraint in DB.constraint.GetDataByTable(table.ObjectId)
                        let uniqueConstraintRow = new UniqueConstraintRow(uniqueConstraint, true)
                        select new XElement("UniqueKey",
                                new XElement("Id", uniqueKeysOrder++),
                                CreateBoolNode("PKUK", uniqueConstraintRow.IsPK),
                                new XElement("KeyName", uniqueConstraintRow.Name),
                                new XElement("Description", uniqueConstraintRow.Description)
                            )
                    ),
                    new XElement("Triggers",
                        from DataRowView trigger in DB.trigger.GetDataByTable(table.ObjectId)
                        let triggerRow = new TriggerRow(trigger, true)
                        select new XElement("Trigger",
                            new XElement("Id", triggerOrder++),
                            CreateBoolNode("Active", !triggerRow.Disabled),
                            new XElement("Name", triggerRow.Name),
                            new XElement("When", triggerRow.WhenRun),
                            new XElement("Description", triggerRow.Description)
                        )
                    )
                );
                // Saved at the table's own path, which is under the module when moduleId is set.
                tableDocument.Save(CreateLink(ObjectTypeEnum.ObjectType.Table, table.ObjectId, moduleId) + ".xml");
            });
        }
        #endregion


        #region View
        /// <summary>
        /// Like ExportTables, but each view page has only a column section, with no PK markers,
        /// relations, keys or triggers.
        /// </summary>
        private void ExportViews(DatabaseRow databaseRow, ModuleRow moduleRow = null)
        {
            DataView views;
            if (moduleRow == null)
                views = DB.table.GetViewsByDatabase(databaseRow.Id.Value);
            else
                views = DB.table.GetViewsByModule(moduleRow.Id);

            IEnumerable<ObjectRow> viewList = from DataRowView view in views
                                              select new ObjectRow(view);

            viewList.ToList().ForEach(view =>
            {
                var viewDocument = CreateXmlDocWithHeader();
                int columnOrder = 1;
                XElement viewRoot = viewDocument.Root;
                viewRoot.Add(
                    AddBreadcrumbs(ObjectTypeEnum.ObjectType.View, databaseRow, view, moduleRow),
                    new XElement("Informations",
                        new XElement("Name", view.DisplayedName),
                        new XElement("TableData",
                            new XElement("Row",
                                new XAttribute(name, "Schema"), view.Schema),
                            new XElement("Row",
                                new XAttribute(name, "Name"), view.Name),
                            CreateStringNode("Title", view.Title)
                        ),
                        new XElement("Description", PrepareValue.HtmlTextToXml(view.Description))
                    ),
                    new XElement("Columns",
                        from DataRowView column in DB.column.GetDataByTable(view.ObjectId)
                        let columnRow = new ColumnRow(column)
                        select
                            new XElement("Column",
                                new XElement("Id", columnOrder++),
                                new XElement("Name", columnRow.Name),
                                new XElement("Title", columnRow.Title),
                                new XElement("DataType", columnRow.DataType),
                                new XElement("Description", columnRow.Description)
                            )
                    )
                );

               

                // The module id is passed only when exporting for a module, so module views get a
                // second page under the module path.
                viewDocument.Save(CreateLink(ObjectTypeEnum.ObjectType.View, view.ObjectId, moduleRow != null ? (int?) moduleRow.Id : null) + ".xml");

            });
        }


        #endregion

        #region procedures

        /// <summary>
        /// Writes detail pages with a numbered parameter list for procedures or functions, chosen
        /// by objectType and scoped to a module or to the whole database.
        /// </summary>
        private void ExportProcedures(ObjectTypeEnum.ObjectType objectType, DatabaseRow databaseRow, ModuleRow moduleRow = null)
        {
            DataView procedures = null;
            switch (objectType)
            {
                case ObjectTypeEnum.ObjectType.Procedure:
                    if (moduleRow == null)
                        procedures = DB.procedure.GetProceduresByDatabase(databaseRow.Id.Value);
                    else
                        procedures = DB.procedure.GetProceduresByModule(moduleRow.Id);
                    break;
                case ObjectTypeEnum.ObjectType.Function:
                    if (moduleRow == null)
                        procedures = DB.procedure.GetFunctionsByDatabase(databaseRow.Id.Value);
                    else
                        procedures = DB.procedure.GetFunctionsByModule(moduleRow.Id);
                    break;
            }

            // Any type other than Procedure or Function leaves the view null, and then the method
            // writes nothing.
            if (procedures != null)
            {
                IEnumerable<ObjectRow> procedureList = from DataRowView view in procedures
                                                       select new ObjectRow(view);

                procedureList.ToList().ForEach(procedure =>
                    {
                        var procedureDocument = CreateXmlDocWithHeader();

                        // Declared per procedure, so parameter numbering starts at 1 on every
                        // page.
                        int parameterOrder = 1;
                        XElement procedureRoot = procedureDocument.Root;
                        procedureRoot.Add(
                            AddBreadcrumbs(objectType, databaseRow, procedure, moduleRow),
                            new XElement("Informations",
                                new XElement("Name", procedure.DisplayedName),
                                new XElement("TableData",
                                    new XElement("Row",
                                        new XAttribute(name, "Schema"), procedure.Schema),
                                    new XElement("Row",
                                        new XAttribute(name, "Name"), procedure.Name)
                                ),
                                new XElement("Description", PrepareValue.HtmlTextToXml(procedure.Description))
                            ),
                            new XElement("Parameters",
                                from DataRowView parameter in DB.parameter.GetDataByProcedure(procedure.ObjectId)
                                let parameterRow = new ParameterRow(parameter)
                                select
                                new XElement("Parameter",
                                    new XElement("Id", parameterOrder++),
                                    new XElement("Mode", parameterRow.ParameterMode),
                                    new XElement("Name", parameterRow.Name),
                                    new XElement("DataType", parameterRow.DataType),
                                    new XElement("Description", parameterRow.Description)
                                )
                            )

                        );


                        // Saved with the module id when exporting for a module, which matches the
                        // item links in CreateList for that module's lists.
                        procedureDocument.Save(CreateLink(objectType, procedure.ObjectId, moduleRow != null ? (int?) moduleRow.Id : null) + ".xml");

                    });
            }
        }

    }


    #endregion

}
