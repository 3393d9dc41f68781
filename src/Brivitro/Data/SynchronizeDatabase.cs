/*
 * Two lookups filled by ClearExistsFlag drive the state of each source object: the repository's
 * objects and the ignored ones, both keyed by schema, name and short type. AddDBObject marks what
 * the source still has and AddDeletedObjects collects the rest. The subclasses' readers pass
 * records to the Add helpers, which gather multi-row results into one row per column, trigger,
 * relation or key. SynchronizeObjects writes each ticked object, narrows the restriction
 * properties to those objects, calls the readers again and passes each table's rows to the
 * repository classes. Every step returns false to stop.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Data.General;
using Brivitro.Data.MetadataServer;
using Brivitro.Data.Oracle;
using Brivitro.Data.SqlServer2000;
using Brivitro.Synchronization.Tools;
using Brivitro.Tools;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;
using SynchronizeState = Brivitro.Classes.SynchronizeStateEnum.SynchronizeState;

namespace Brivitro.Data
{
    /// <summary>
    /// Reads a database's objects and their details from its DBMS (the subclass of each system
    /// holds the queries) and writes them to the repository. The order is CountObjects, GetObjects
    /// (the objects with their state against the repository, in databaseRow.tableRows), then
    /// SynchronizeObjects for the ticked ones.
    /// </summary>
    public abstract class SynchronizeDatabase
    {
        /// <summary>
        /// Shared with the subclasses; holds the database row, its ticked objects and the cancel
        /// flag.
        /// </summary>
        protected SynchronizeParameters synchronizeParameters;

        /// <summary>
        /// Objects of the database in the repository, by schema, name and kind (T or P).
        /// </summary>
        private Dictionary<string, ObjectRow> repositoryObjects = new Dictionary<string, ObjectRow>();
        /// <summary>
        /// Keys built by Key, so lookups line up with repositoryObjects.
        /// </summary>
        private HashSet<string> ignoredObjects = new HashSet<string>();

        protected SynchronizeDatabase(SynchronizeParameters synchronizeParameters)
        {
            this.synchronizeParameters = synchronizeParameters;
            ErrorMessageCaption = "Error while reading the database";
        }

        /// <summary>
        /// SQL Server databases of every version are read by SynchronizeDB2000.
        /// </summary>
        public static SynchronizeDatabase Create(SynchronizeParameters synchronizeParameters)
        {
            // Any type other than Oracle also goes to SynchronizeDB2000.
            if (synchronizeParameters.databaseRow.TypeGeneral == DatabaseTypeEnum.DatabasetType.Oracle)
                return new SynchronizeOracle(synchronizeParameters);
            return new SynchronizeDB2000(synchronizeParameters);
        }

        public ObjectsCounter ObjectsCounter { get; set; }
        public DateTime? ServerTime { get; private set; }
        protected string ErrorMessageCaption { get; set; }
        /// <summary>
        /// Names of the tables (or procedures) to read, quoted and comma separated; null reads those
        /// the filter matches.
        /// </summary>
        protected string RestrictionsForTables { get; set; }
        protected string RestrictionsForProcedures { get; set; }

        public ObservableCollection<ColumnRow> ColumnRows { get; set; }
        public ObservableCollection<RelationRow> RelationRows { get; set; }
        public ObservableCollection<UniqueConstraintRow> UniqueConstraintRows { get; set; }
        public ObservableCollection<TriggerRow> TriggerRows { get; set; }
        public ObservableCollection<ParameterRow> ParameterRows { get; set; }

        public abstract bool CountObjects(BackgroundWorkerManager backgroundWorkerManager);
        public abstract bool GetObjects(BackgroundWorkerManager backgroundWorkerManager);
        public abstract bool GetColumns();
        public abstract bool GetRelations();
        public abstract bool GetTriggers();
        public abstract bool GetUniqueConstraints();
        public abstract bool GetParameters();

        public int AllObjectsCount
        {
            // Totals the counts per object type; 0 before any count is made.
            get { return ObjectsCounter == null ? 0 : ObjectsCounter.Sum(x => x.Counter); }
        }

        protected bool GetServerTime()
        {
            // The time is kept, and SynchronizeObjects fetches it only when it is not yet set.
            ServerTime = GeneralQueries.GetServerTime(synchronizeParameters.databaseRow.ConnectionString, synchronizeParameters.databaseRow.TypeGeneral);
            return ServerTime.HasValue;
        }

        #region reading rows

        /// <summary>
        /// The field's value, null when the query has no such field or it is NULL. Names match in
        /// any case (Oracle gives them in upper case); a field selected twice (data_length in the
        /// SQL Server column query) is read from its last occurrence, the formatted length.
        /// </summary>
        protected static object Value(IDataRecord record, string name)
        {
            // Walks from the last field back, so a repeated name resolves to its last occurrence.
            for (int i = record.FieldCount - 1; i >= 0; i--)
                if (string.Equals(record.GetName(i), name, StringComparison.OrdinalIgnoreCase))
                    return record.IsDBNull(i) ? null : record.GetValue(i);
            return null;
        }

        protected static string Text(IDataRecord record, string name)
        {
            object value = Value(record, name);
            return value == null ? null : Convert.ToString(value);
        }

        /// <summary>
        /// Numbers come as int, short or decimal (Oracle), flags also as bool.
        /// </summary>
        protected static int Number(IDataRecord record, string name)
        {
            object value = Value(record, name);
            // A missing or NULL field reads as 0; a bool converts to 1 or 0.
            return value == null ? 0 : Convert.ToInt32(value);
        }

        protected static bool Flag(IDataRecord record, string name)
        {
            // A missing or NULL flag reads as false.
            return Number(record, name) != 0;
        }

        private static DateTime? Date(IDataRecord record, string name)
        {
            object value = Value(record, name);
            return value == null ? (DateTime?)null : Convert.ToDateTime(value);
        }

        private static string Key(string schema, string name, ObjectType? type)
        {
            // For example, schema "dbo" and name "orders" give "dbo\norders\nT". The newline
            // separators keep the parts from running into each other, and a null schema becomes
            // empty.
            return (schema ?? "") + "\n" + name + "\n" + ObjectTypeEnum.TypeToStringShort(type);
        }

        protected void ReadCount(IDataRecord record)
        {
            // Rows with an object_type that does not map to a type are skipped.
            ObjectType? type = ObjectTypeEnum.StringToType(Text(record, "object_type"));
            if (type.HasValue)
                ObjectsCounter.Add(type.Value, Number(record, "count"));
        }

        /// <summary>
        /// Loads the repository's objects of the database, none of them found in the source yet,
        /// and the ignored ones.
        /// </summary>
        protected void ClearExistsFlag(BackgroundWorkerManager backgroundWorkerManager)
        {
            backgroundWorkerManager.ReportProgress("Reading the repository's objects");
            int databaseId = synchronizeParameters.databaseRow.Id.Value;
            // Merges tables, views, procedures and functions. Grouping and taking the first row
            // keeps one object per key, where ToDictionary alone would throw on a duplicate.
            // Freshly built rows start with Exists unset.
            repositoryObjects = new[] { DB.table.GetTablesByDatabaseWithoutDescription(databaseId), DB.table.GetViewsByDatabaseWithoutDescription(databaseId),
                DB.procedure.GetProceduresByDatabaseWithoutDescription(databaseId), DB.procedure.GetFunctionsByDatabaseWithoutDescription(databaseId) }
                .SelectMany(x => x.Cast<DataRowView>()).Select(x => new ObjectRow(x))
                .GroupBy(x => Key(x.Schema, x.Name, x.Type)).ToDictionary(x => x.Key, x => x.First());
            // Keys are built exactly as in repositoryObjects so the Contains checks match.
            ignoredObjects = new HashSet<string>(DB.ignoredObjects.GetDataByDatabase(databaseId).Rows.Cast<DataRow>()
                .Select(x => Key(x["schema"] as string, (string)x["name"], ObjectTypeEnum.StringToType(x["object_type"] as string))));
        }

        /// <summary>
        /// An object of the source: New when the repository has none of its name, Updated when it
        /// has one that the DBMS changed since (or cannot tell, having no dates), else Synchronized.
        /// New and updated objects are ticked for import; ignored ones never are.
        /// </summary>
        protected void AddDBObject(IDataRecord record, ObservableCollection<ObjectRow> rows, BackgroundWorkerManager backgroundWorkerManager)
        {
            // Starts as New; the state changes only when the repository has the same key.
            ObjectRow row = new ObjectRow
            {
                Name = Text(record, "name"),
                Schema = Text(record, "schema"),
                Type = ObjectTypeEnum.StringToType(Text(record, "type")),
                Description = Text(record, "description"),
                Definition = Text(record, "definition"),
                FunctionType = Text(record, "function_type"),
                CreateDate = Date(record, "create_date"),
                ModifyDate = Date(record, "modify_date"),
                SynchronizeState = SynchronizeState.New
            };
            string key = Key(row.Schema, row.Name, row.Type);
            ObjectRow stored;
            if (repositoryObjects.TryGetValue(key, out stored))
            {
                // Marks the stored object as seen; AddDeletedObjects collects the ones left
                // unmarked, so it must run after every AddDBObject call.
                stored.Exists = true;
                // Keeps the repository's id and title so they survive the import.
                row.Id = stored.Id;
                row.Title = stored.Title;
                row.SynchronizationDate = stored.SynchronizationDate;
                // Synchronized needs all of these: not deleted, the same type, both dates present,
                // and the source date no later. For example, stored 10:00 and source 09:00 gives
                // Synchronized; source 11:00, or no source date, gives Updated.
                row.SynchronizeState = stored.Status != SynchronizeState.Deleted && stored.Type == row.Type && row.ModifyDate.HasValue
                    && stored.ModifyDate.HasValue && row.ModifyDate <= stored.ModifyDate ? SynchronizeState.Synchronized : SynchronizeState.Updated;
            }
            row.IsIgnored = ignoredObjects.Contains(key);
            // Synchronized objects start unticked, and ignored ones are never ticked.
            row.IsChecked = !row.IsIgnored && row.SynchronizeState != SynchronizeState.Synchronized;
            rows.Add(row);
            backgroundWorkerManager.IncrementProgress();
        }

        /// <summary>
        /// Adds, as Deleted, the repository's objects that the filter covers and the source no
        /// longer has (those already marked deleted are left out).
        /// </summary>
        protected void AddDeletedObjects(ObservableCollection<ObjectRow> rows, BackgroundWorkerManager backgroundWorkerManager)
        {
            string filter = synchronizeParameters.databaseRow.Filter;
            // Turns the LIKE filter into a regex. Regex.Escape leaves % and _ as they are, and
            // they become .* and . afterwards; an empty filter becomes %, which matches
            // everything. For example, "ORD%" gives ^ORD.*$.
            Regex like = new Regex("^" + Regex.Escape(string.IsNullOrEmpty(filter) ? "%" : filter).Replace("%", ".*").Replace("_", ".") + "$",
                RegexOptions.Singleline);
            // Only objects not seen in the source and not already Deleted. The name is upper-cased
            // before it is matched against the filter.
            foreach (ObjectRow stored in repositoryObjects.Values.Where(x => !x.Exists && x.Status != SynchronizeState.Deleted
                && like.IsMatch(x.Name.ToUpper())))
            {
                // Adds the stored row itself, so it keeps its Id for the import.
                stored.SynchronizeState = SynchronizeState.Deleted;
                stored.IsIgnored = ignoredObjects.Contains(Key(stored.Schema, stored.Name, stored.Type));
                stored.IsChecked = !stored.IsIgnored;
                rows.Add(stored);
            }
        }

        /// <summary>
        /// A column in several keys comes once per key; it is kept once, as P when in the primary key.
        /// </summary>
        protected void AddColumn(IDataRecord record)
        {
            // A column is identified by table, schema and name.
            string table = Text(record, "table_name"), schema = Text(record, "table_schema"), name = Text(record, "name");
            string constraintType = Text(record, "constraint_type");
            ColumnRow column = ColumnRows.FirstOrDefault(x => x.TableName == table && x.TableSchema == schema && x.Name == name);
            if (column != null)
            {
                // The first non-null type is kept, and P always replaces it. For example, U then P
                // gives P, P then U stays P, and null then U gives U.
                if (column.ConstraintType == null || constraintType == "P")
                    column.ConstraintType = constraintType;
                return;
            }
            // Position, type and the other details are taken from the first row of the column.
            ColumnRows.Add(new ColumnRow
            {
                TableName = table,
                TableSchema = schema,
                Name = name,
                Position = Number(record, "position"),
                Description = Text(record, "description"),
                DataType = Text(record, "datatype"),
                ConstraintType = constraintType,
                Nullable = Flag(record, "nullable"),
                DataLength = Text(record, "data_length")
            });
        }

        protected void AddParameter(IDataRecord record)
        {
            // Each record is one parameter; nothing is merged.
            ParameterRows.Add(new ParameterRow
            {
                ProcedureName = Text(record, "procedure_name"),
                ProcedureSchema = Text(record, "procedure_schema"),
                Name = Text(record, "name"),
                Position = Number(record, "position"),
                ParameterMode = Text(record, "parameter_mode"),
                DataType = Text(record, "datatype"),
                DataLength = Text(record, "data_length"),
                Description = Text(record, "description")
            });
        }

        /// <summary>
        /// A trigger whose script comes in several rows (syscomments) is joined into one.
        /// </summary>
        protected void AddTrigger(IDataRecord record)
        {
            string name = Text(record, "trigger_name"), table = Text(record, "table_name"), schema = Text(record, "table_schema");
            TriggerRow trigger = TriggerRows.FirstOrDefault(x => x.Name == name && x.TableName == table && x.TableSchema == schema);
            if (trigger != null)
            {
                // Parts are appended in the order read, so the reader must return them in script
                // order.
                trigger.Definition += Text(record, "definition");
                return;
            }
            TriggerRows.Add(new TriggerRow
            {
                Name = name,
                TableName = table,
                TableSchema = schema,
                OnUpdate = Flag(record, "isupdate"),
                OnDelete = Flag(record, "isdelete"),
                OnInsert = Flag(record, "isinsert"),
                Before = Flag(record, "isbefore"),
                After = Flag(record, "isafter"),
                InsteadOf = Flag(record, "isinsteadof"),
                Disabled = Flag(record, "disabled"),
                Definition = Text(record, "definition"),
                Description = Text(record, "description")
            });
        }

        /// <summary>
        /// One row per column pair; the pairs of one foreign key are gathered in one relation.
        /// </summary>
        protected void AddRelation(IDataRecord record)
        {
            string name = Text(record, "name"), table = Text(record, "fk_table_name"), schema = Text(record, "fk_table_schema");
            RelationRow relation = RelationRows.FirstOrDefault(x => x.Name == name && x.FKTable == table && x.FKTableSchema == schema);
            if (relation == null)
            {
                // The relation's tables, rules and description come from its first row.
                relation = new RelationRow
                {
                    Name = name,
                    FKTable = table,
                    FKTableSchema = schema,
                    PKTable = Text(record, "ref_table_name"),
                    PKTableSchema = Text(record, "ref_table_schema"),
                    Description = Text(record, "description"),
                    UpdateRule = Text(record, "update_rule"),
                    DeleteRule = Text(record, "delete_rule")
                };
                RelationRows.Add(relation);
            }
            // Every record adds one pair, including the first.
            relation.Columns.Add(new RelationColumnRow
            {
                ColumnFkName = Text(record, "fk_column"),
                ColumnPkName = Text(record, "ref_column"),
                OrdinalPosition = Number(record, "ordinal_position")
            });
        }

        /// <summary>
        /// One row per key column; P or PRIMARY KEY marks a primary key. Columns without a position
        /// are numbered in the order read; columns of an index expression (Oracle) are no table
        /// columns and are left out.
        /// </summary>
        protected void AddUniqueConstraint(IDataRecord record)
        {
            string name = Text(record, "name"), table = Text(record, "table_name"), schema = Text(record, "table_schema");
            UniqueConstraintRow constraint = UniqueConstraintRows.FirstOrDefault(x => x.Name == name && x.TableName == table && x.TableSchema == schema);
            if (constraint == null)
            {
                // Accepts both primary-key codes, P and PRIMARY KEY.
                string type = Text(record, "type");
                constraint = new UniqueConstraintRow
                {
                    Name = name,
                    TableName = table,
                    TableSchema = schema,
                    IsPK = type == "P" || type == "PRIMARY KEY",
                    Disabled = Flag(record, "disabled"),
                    Description = Text(record, "description")
                };
                UniqueConstraintRows.Add(constraint);
            }
            // The key is still created or kept when its only columns are expressions; it just gets
            // no column for them.
            if (Value(record, "column_name_exp") != null)
                return;
            // A missing, NULL or 0 position takes the next number. For example, two such rows get
            // 1 and 2.
            int position = Number(record, "column_ordinal");
            constraint.Columns.Add(new UniqueConstraintColumnRow
            {
                ColumnName = Text(record, "column_name"),
                OrdinalPosition = position > 0 ? position : constraint.Columns.Count + 1
            });
        }

        #endregion

        #region writing to the repository

        /// <summary>
        /// Imports the ticked objects, not ignored: each object first (a deleted one is marked so),
        /// then the tables' columns, keys, relations and triggers and the routines' parameters, each
        /// read for the imported objects only. Titles and descriptions written in the editor stay.
        /// False after an error or when canceled (what was written stays).
        /// </summary>
        public bool SynchronizeObjects(BackgroundWorkerManager backgroundWorkerManager)
        {
            DatabaseRow databaseRow = synchronizeParameters.databaseRow;
            int databaseId = databaseRow.Id.Value;
            // The ticked list is fixed here, so changes to the ticks during the import have no
            // effect.
            List<ObjectRow> chosen = databaseRow.tableRows.Where(x => x.IsChecked && !x.IsIgnored).ToList();
            synchronizeParameters.synchObjectsCount = chosen.Count;
            backgroundWorkerManager.Clear();
            // The maximum progress comes from the total object count.
            backgroundWorkerManager.SetMaxProgress(synchronizeParameters.allObjectsCount);
            // Reads the server time once and passes it to every object write.
            if (!ServerTime.HasValue && !GetServerTime())
                return false;
            backgroundWorkerManager.ReportProgress("Importing objects");
            foreach (ObjectRow row in chosen)
            {
                // Cancel is checked before each object; objects already written stay.
                if (synchronizeParameters.dbSynchLocker.IsCanceled)
                    return false;
                backgroundWorkerManager.ReportProgress(new List<string> { "Importing ", row.NameWithType });
                int? id = null;
                // Tables and views go to the table repository, and everything else to the
                // procedure repository. id receives the repository id the call returns.
                int result = row.Type == ObjectType.Table || row.Type == ObjectType.View
                    ? DB.table.Synchronize(row, databaseId, ServerTime, ref id) : DB.procedure.Synchronize(row, databaseId, ServerTime, ref id);
                if (result != 0)
                    return false;
                // Keeps the existing id when the call returns none.
                row.Id = id ?? row.Id;
            }

            // Deleted objects get no details, since the source no longer has them.
            List<ObjectRow> tables = chosen.Where(x => x.SynchronizeState != SynchronizeState.Deleted
                && (x.Type == ObjectType.Table || x.Type == ObjectType.View)).ToList();
            List<ObjectRow> procedures = chosen.Where(x => x.SynchronizeState != SynchronizeState.Deleted
                && (x.Type == ObjectType.Procedure || x.Type == ObjectType.Function)).ToList();
            // Set before the Get calls below, which read only these objects.
            RestrictionsForTables = RestrictionsForQueries.JoinObjectsNames(tables);
            RestrictionsForProcedures = RestrictionsForQueries.JoinObjectsNames(procedures);
            // One converter is reused throughout; each Reload call replaces the table it fills.
            ConvertingToTables convertingToTables = new ConvertingToTables();

            if (tables.Count > 0)
            {
                if (!Step(backgroundWorkerManager, "Importing columns") || !GetColumns())
                    return false;
                foreach (ObjectRow table in tables)
                {
                    // Passes only this table's columns, matched by schema and name.
                    convertingToTables.ReloadColumnsTable(ColumnRows.Where(x => IsOf(table, x.TableSchema, x.TableName)));
                    if (DB.column.Synchronize(convertingToTables.Columns, table.Name, table.Schema, databaseId) != 0)
                        return false;
                }

                if (!Step(backgroundWorkerManager, "Importing keys") || !GetUniqueConstraints())
                    return false;
                foreach (ObjectRow table in tables)
                {
                    List<UniqueConstraintRow> constraints = UniqueConstraintRows.Where(x => IsOf(table, x.TableSchema, x.TableName)).ToList();
                    convertingToTables.ReloadUniqueConstraintsTable(constraints);
                    convertingToTables.ReloadUniqueConstraintsColumnsTable(constraints);
                    // Keys and their columns are written in separate calls. If the keys fail, ||
                    // skips the columns call.
                    if (DB.constraint.Synchronize(convertingToTables.UniqueConstraints, table.Name, table.Schema, databaseId) != 0
                        || DB.constraintColumn.Synchronize(convertingToTables.UniqueConstraintsColumns, table.Name, table.Schema, databaseId) != 0)
                        return false;
                }

                if (!Step(backgroundWorkerManager, "Importing relations") || !GetRelations())
                    return false;
                // A relation is kept when its FK table is imported; its PK table may be any table.
                List<RelationRow> relations = RelationRows.Where(x => tables.Any(t => IsOf(t, x.FKTableSchema, x.FKTable))).ToList();
                convertingToTables.ReloadUpdatedTablesTable(tables);
                convertingToTables.ReloadRelationsTable(relations);
                // Filled by the relations call and read by the column-pairs call, which then
                // touches only the tables that succeeded.
                string succeedTablesIds = string.Empty;
                if (DB.relation.Synchronize(convertingToTables.Relations, convertingToTables.UpdatedTables, databaseId, ref succeedTablesIds) != 0)
                    return false;
                // There is no read here, because the relations already carry their column pairs.
                if (!Step(backgroundWorkerManager, "Importing relations' columns"))
                    return false;
                convertingToTables.ReloadRelationsColumnsTable(relations);
                if (DB.relationColumns.Synchronize(convertingToTables.RelationsColumns, databaseId, ref succeedTablesIds) != 0)
                    return false;

                if (!Step(backgroundWorkerManager, "Importing triggers") || !GetTriggers())
                    return false;
                foreach (ObjectRow table in tables)
                {
                    convertingToTables.ReloadTriggersTable(TriggerRows.Where(x => IsOf(table, x.TableSchema, x.TableName)));
                    if (DB.trigger.Synchronize(convertingToTables.Triggers, table.Name, table.Schema, databaseId) != 0)
                        return false;
                }
            }

            if (procedures.Count > 0)
            {
                if (!Step(backgroundWorkerManager, "Importing parameters") || !GetParameters())
                    return false;
                foreach (ObjectRow procedure in procedures)
                {
                    convertingToTables.ReloadParametersTable(ParameterRows.Where(x => IsOf(procedure, x.ProcedureSchema, x.ProcedureName)));
                    if (DB.parameter.Synchronize(convertingToTables.Parameters, procedure.Name, procedure.Schema, databaseId) != 0)
                        return false;
                }
            }
            // Moves the progress to its final step.
            backgroundWorkerManager.ReportProgress("Import finished", SynchronizeParameters.numberOfSteps);
            return true;
        }

        private bool Step(BackgroundWorkerManager backgroundWorkerManager, string message)
        {
            // A cancel ends the import at the next step.
            if (synchronizeParameters.dbSynchLocker.IsCanceled)
                return false;
            backgroundWorkerManager.ReportProgress(message);
            return true;
        }

        private static bool IsOf(ObjectRow row, string schema, string name)
        {
            // A null schema counts as empty, so objects without a schema still match.
            return row.Name == name && (row.Schema ?? "") == (schema ?? "");
        }

        #endregion
    }
}
