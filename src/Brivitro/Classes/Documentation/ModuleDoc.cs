/*
 * Builds the chapters of a database's generated documentation: one ModuleDoc per chosen module,
 * plus an optional chapter for the objects outside every module. GetModules walks the modules and
 * numbers the chapters as it goes. Each ModuleDoc then loads its chosen sections through Load,
 * which filters rows with Rows and turns them into TableViewDoc and ProcedureFunctionDoc entries.
 * The order counter is shared by all the sections of a chapter, so object numbers continue from
 * tables through views and procedures to functions. The DocHeaders built from the chapter number
 * make the numbered headers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Brivitro.Data.MetadataServer;
using Brivitro.Documentation;
using Brivitro.Tools;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.Classes.Documentation
{
    /// <summary>
    /// One chapter: a module with its tables, views, procedures and functions (the sections not
    /// chosen stay null), numbered n.m in that order.
    /// </summary>
    public class ModuleDoc : ObjectDoc
    {
        public const string WithoutModuleName = "Other objects";

        public BindingList<TableViewDoc> Tables { get; set; }
        public BindingList<TableViewDoc> Views { get; set; }
        public BindingList<ProcedureFunctionDoc> Procedures { get; set; }
        public BindingList<ProcedureFunctionDoc> Functions { get; set; }

        private DocHeaders docHeaders;
        /// <summary>
        /// The last object number given out in this chapter. It is incremented before use, so the
        /// first object gets 1.
        /// </summary>
        private int order;

        private ModuleDoc(string name, string description, int chapter)
        {
            Name = name;
            Description = description;
            docHeaders = new DocHeaders(chapter);
            NameHeader = docHeaders.CreateModuleNameWithOrder(name);
        }

        /// <summary>
        /// The chosen modules in title order from firstChapterNo on, then, when chosen, the objects
        /// outside every module as one more chapter named withoutModuleName (or "Other objects") if
        /// it holds any. Without options: every module, the objects outside them and every section.
        /// </summary>
        public static BindingList<ModuleDoc> GetModules(int databaseId, DocGeneratingOptions docGeneratingOptions, string withoutModuleName,
            string withoutModuleDescription, int firstChapterNo)
        {
            DocGeneratingOptions options = docGeneratingOptions ?? DocGeneratingOptions.GetAll(databaseId);
            BindingList<ModuleDoc> modules = new BindingList<ModuleDoc>();
            int chapter = firstChapterNo;
            foreach (DataRowView row in DB.module.GetDataByDatabase(databaseId))
            {
                int moduleId = (int)PrepareValue.ToInt(row["module_id"]);
                // An unchosen module is skipped without taking a chapter number, so the numbers
                // stay consecutive. For example, with firstChapterNo 3 and modules A and C chosen
                // out of A, B and C, A gets 3, C gets 4 and the other objects get 5.
                if (!options.DBModulesId.Contains(moduleId))
                    continue;
                ModuleDoc module = new ModuleDoc(PrepareValue.ToString(row["title"]), PrepareValue.ToString(row["description"]), chapter++);
                module.Load(options, moduleId, true);
                modules.Add(module);
            }
            if (options.AppendObjectsWithoutModule)
            {
                // The extra chapter takes the next free number, and its Load call receives the
                // database id instead of a module id.
                ModuleDoc module = new ModuleDoc(withoutModuleName ?? WithoutModuleName, withoutModuleDescription, chapter);
                module.Load(options, databaseId, false);
                // Sections that were not chosen are null and count as empty; a chapter with no
                // objects at all is left out.
                if (new System.Collections.ICollection[] { module.Tables, module.Views, module.Procedures, module.Functions }.Any(x => x != null && x.Count > 0))
                    modules.Add(module);
            }
            return modules;
        }

        /// <summary>
        /// The module's objects (id is the module's), or the database's objects outside every module
        /// (id is the database's); deleted objects are left out.
        /// </summary>
        private void Load(DocGeneratingOptions options, int id, bool byModule)
        {
            // The sections load in the fixed order tables, views, procedures, functions, which
            // fixes the object numbers: two tables and one view get 1, 2 and 3.
            if (options.IsChosen(ObjectType.Table))
                Tables = new BindingList<TableViewDoc>(Rows(byModule ? DB.table.GetTablesByModule(id) : DB.table.GetTablesByDatabase(id), byModule)
                    .Select(row => Table(row, ObjectType.Table, options)).ToList());
            if (options.IsChosen(ObjectType.View))
                Views = new BindingList<TableViewDoc>(Rows(byModule ? DB.table.GetViewsByModule(id) : DB.table.GetViewsByDatabase(id), byModule)
                    .Select(row => Table(row, ObjectType.View, options)).ToList());
            if (options.IsChosen(ObjectType.Procedure))
                Procedures = new BindingList<ProcedureFunctionDoc>(Rows(byModule ? DB.procedure.GetProceduresByModule(id) : DB.procedure.GetProceduresByDatabase(id), byModule)
                    .Select(row => Procedure(row, ObjectType.Procedure)).ToList());
            if (options.IsChosen(ObjectType.Function))
                Functions = new BindingList<ProcedureFunctionDoc>(Rows(byModule ? DB.procedure.GetFunctionsByModule(id) : DB.procedure.GetFunctionsByDatabase(id), byModule)
                    .Select(row => Procedure(row, ObjectType.Function)).ToList());
        }

        private static List<DataRow> Rows(DataView objects, bool byModule)
        {
            // Rows whose status is DELETED are dropped. For the extra chapter, only rows whose
            // modules_id text is empty are kept.
            return objects.Table.AsEnumerable().Where(x => PrepareValue.ToString(x["status"]) != "DELETED"
                && (byModule || PrepareValue.ToString(x["modules_id"]).Length == 0)).ToList();
        }

        private TableViewDoc Table(DataRow row, ObjectType objectType, DocGeneratingOptions options)
        {
            int tableId = (int)PrepareValue.ToInt(row["table_id"]);
            // The object takes its number before its details are read.
            TableViewDoc table = new TableViewDoc(row, docHeaders, ++order, objectType);
            table.Columns = ColumnDoc.GetColumns(tableId);
            // Views get only their columns. Keys, relations and triggers are read for tables
            // alone, and each of them only when chosen.
            if (objectType != ObjectType.Table)
                return table;
            if (options.IsChosen(ObjectType.Key))
                table.UniqueConstraints = UniqueContraintDoc.GetUniqueContraints(tableId);
            if (options.IsChosen(ObjectType.Relation))
            {
                table.PKRelations = RelationsDoc.GetRelations(tableId, true);
                table.FKRelations = RelationsDoc.GetRelations(tableId, false);
            }
            if (options.IsChosen(ObjectType.Trigger))
                table.Triggers = TriggerDoc.GetTriggers(tableId);
            return table;
        }

        private ProcedureFunctionDoc Procedure(DataRow row, ObjectType objectType)
        {
            // Each procedure or function takes the next number and reads its parameters by
            // procedure_id.
            return new ProcedureFunctionDoc(row, docHeaders, ++order, objectType)
            {
                Parameters = ParameterDoc.GetParameters((int)PrepareValue.ToInt(row["procedure_id"]))
            };
        }
    }
}
