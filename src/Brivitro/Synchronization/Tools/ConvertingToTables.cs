/*
 * Holds nine DataTables whose fixed column layouts are built once in the constructor, and refills
 * them from synchronization row objects so the data can be passed on in tabular form. Each Reload
 * method clears its table and then adds one row per input item, or one row per child column for
 * relations and unique constraints. Values are passed by position, in the same order the matching
 * Create method declared the columns. The static methods instead build a fresh table on every call
 * for ignored objects, module objects or a list of ids, and share no state with the instance
 * tables.
 */
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;

namespace Brivitro.Synchronization.Tools
{
    public class ConvertingToTables
    {
        #region PROPERTIES

        private DataTable columnsDataTable;
        /// <summary>
        /// Through this property, Columns.Columns is the schema of the column-metadata table, while
        /// Columns.Rows holds its data.
        /// </summary>
        public DataTable Columns
        {
            get
            {
                return columnsDataTable;
            }
            set
            {
                columnsDataTable = value;
            }
        }

        private DataTable parametersDataTable;
        public DataTable Parameters
        {
            get
            {
                return parametersDataTable;
            }
            set
            {
                parametersDataTable = value;
            }
        }

        private DataTable updateTablesDataTable;
        public DataTable UpdatedTables
        {
            get
            {
                return updateTablesDataTable;
            }
            set
            {
                updateTablesDataTable = value;
            }
        }

        private DataTable relationsDataTable;
        public DataTable Relations
        {
            get
            {
                return relationsDataTable;
            }
            set
            {
                relationsDataTable = value;
            }
        }

        private DataTable relationsColumnsDataTable;
        public DataTable RelationsColumns
        {
            get
            {
                return relationsColumnsDataTable;
            }
            set
            {
                relationsColumnsDataTable = value;
            }
        }

        private DataTable triggersDataTable;
        public DataTable Triggers
        {
            get
            {
                return triggersDataTable;
            }
            set
            {
                triggersDataTable = value;
            }
        }

        private DataTable uniqueConstraintsDataTable;
        public DataTable UniqueConstraints
        {
            get
            {
                return uniqueConstraintsDataTable;
            }
            set
            {
                uniqueConstraintsDataTable = value;
            }
        }

        private DataTable uniqueConstraintsColumnsDataTable;
        public DataTable UniqueConstraintsColumns
        {
            get
            {
                return uniqueConstraintsColumnsDataTable;
            }
            set
            {
                uniqueConstraintsColumnsDataTable = value;
            }
        }

        private DataTable objectsIdsDataTable;
        public DataTable ObjectsIds
        {
            get
            {
                return objectsIdsDataTable;
            }
            set
            {
                objectsIdsDataTable = value;
            }
        }
        #endregion

        /// <summary>
        /// Every table is created here, so each Reload, Clear or Add method can assume its target
        /// exists with the expected columns; a table assigned later through a setter must keep the
        /// same column order for the positional adds below to work.
        /// </summary>
        public ConvertingToTables()
        {
            CreateColumnsTable();
            CreateParametersTable();
            CreateTriggersTable();
            CreateUpdatedTablesTable();
            CreateRelationsTable();
            CreateRelationsColumnsTable();
            CreateUniqueConstraintsTable();
            CreateUniqueConstraintsColumnsTable();
            CreateObjectsIdsTable();
        }

        /// <summary>
        /// Column order here is the order ReloadColumnsTable passes values in; reordering one
        /// without the other puts values in the wrong columns or fails type conversion.
        /// </summary>
        private void CreateColumnsTable()
        {
            Columns = new DataTable();
            Columns.Columns.Add("name", typeof(string));
            Columns.Columns.Add("position", typeof(int));
            Columns.Columns.Add("datatype", typeof(string));
            Columns.Columns.Add("description", typeof(string));
            Columns.Columns.Add("constraint_type", typeof(string));
            Columns.Columns.Add("data_length", typeof(string));
            // nullable and the trigger flags below are typed short, so the values supplied for
            // them must be convertible to short when rows are added.
            Columns.Columns.Add("nullable", typeof(short));
            Columns.Columns.Add("default_def", typeof(string));
            Columns.Columns.Add("identity_def", typeof(string));
        }

        private void CreateParametersTable()
        {
            Parameters = new DataTable();
            Parameters.Columns.Add("name", typeof(string));
            Parameters.Columns.Add("position", typeof(int));
            Parameters.Columns.Add("datatype", typeof(string));
            Parameters.Columns.Add("description", typeof(string));
            Parameters.Columns.Add("data_length", typeof(string));
            Parameters.Columns.Add("parameter_mode", typeof(string));
        }

        /// <summary>
        /// One row per relation; the per-column detail of each relation goes to RelationsColumns,
        /// which repeats the relation name and table names.
        /// </summary>
        private void CreateRelationsTable()
        {
            Relations = new DataTable();
            Relations.Columns.Add("name", typeof(string));
            Relations.Columns.Add("fk_table_name", typeof(string));
            Relations.Columns.Add("pk_table_name", typeof(string));
            Relations.Columns.Add("fk_table_schema", typeof(string));
            Relations.Columns.Add("pk_table_schema", typeof(string));
            Relations.Columns.Add("description", typeof(string));
            Relations.Columns.Add("update_rule", typeof(string));
            Relations.Columns.Add("delete_rule", typeof(string));
        }

        private void CreateUpdatedTablesTable()
        {
            UpdatedTables = new DataTable();
            UpdatedTables.Columns.Add("name", typeof(string));
            UpdatedTables.Columns.Add("schema", typeof(string));
        }

        /// <summary>
        /// Every row repeats the relation name and both table names and schemas alongside one fk/pk
        /// column pair and its ordinal position.
        /// </summary>
        private void CreateRelationsColumnsTable()
        {
            RelationsColumns = new DataTable();
            RelationsColumns.Columns.Add("relation_name", typeof(string));
            RelationsColumns.Columns.Add("fk_table_name", typeof(string));
            RelationsColumns.Columns.Add("fk_table_schema", typeof(string));
            RelationsColumns.Columns.Add("fk_column_name", typeof(string));
            RelationsColumns.Columns.Add("pk_table_name", typeof(string));
            RelationsColumns.Columns.Add("pk_table_schema", typeof(string));
            RelationsColumns.Columns.Add("pk_column_name", typeof(string));
            RelationsColumns.Columns.Add("ordinal_position", typeof(int));
        }

        /// <summary>
        /// The seven short columns hold the trigger's timing, event and disabled flags as numbers.
        /// </summary>
        private void CreateTriggersTable()
        {
            Triggers = new DataTable();
            Triggers.Columns.Add("name", typeof(string));
            Triggers.Columns.Add("before", typeof(short));
            Triggers.Columns.Add("after", typeof(short));
            Triggers.Columns.Add("instead_of", typeof(short));
            Triggers.Columns.Add("on_insert", typeof(short));
            Triggers.Columns.Add("on_update", typeof(short));
            Triggers.Columns.Add("on_delete", typeof(short));
            Triggers.Columns.Add("disabled", typeof(short));
            Triggers.Columns.Add("definition", typeof(string));
            Triggers.Columns.Add("description", typeof(string));
        }

        /// <summary>
        /// One row per unique constraint; primary_key is an int column filled from IsPK, and the
        /// constraint's columns go to UniqueConstraintsColumns keyed by constraint_name.
        /// </summary>
        private void CreateUniqueConstraintsTable()
        {
            UniqueConstraints = new DataTable();
            UniqueConstraints.Columns.Add("name", typeof(string));
            UniqueConstraints.Columns.Add("primary_key", typeof(int));
            UniqueConstraints.Columns.Add("description", typeof(string));
            UniqueConstraints.Columns.Add("disabled", typeof(string));
        }

        private void CreateUniqueConstraintsColumnsTable()
        {
            UniqueConstraintsColumns = new DataTable();
            UniqueConstraintsColumns.Columns.Add("column_name", typeof(string));
            UniqueConstraintsColumns.Columns.Add("ordinal_position", typeof(int));
            UniqueConstraintsColumns.Columns.Add("constraint_name", typeof(string));
        }

        /// <summary>
        /// Same two columns as the table from CreateModuleObjectsTable, but this instance table is
        /// kept and filled incrementally through ClearObjectsIds and AddObjectsIds.
        /// </summary>
        private void CreateObjectsIdsTable()
        {
            ObjectsIds = new DataTable();
            ObjectsIds.Columns.Add("object_id", typeof(int));
            ObjectsIds.Columns.Add("description", typeof(string));
        }

        #region LOAD TO DB
        /// <summary>
        /// Called on each use, so every result of ReloadIgnoredObjectsTable is its own new table
        /// with no shared rows.
        /// </summary>
        private static DataTable CreateIgnoredObjectsTable()
        {
            return new DataTable()
            {
                Columns = {   {"database_id", typeof(Int32)},
                            {"schema", typeof(String)},
                            {"name", typeof(String)},
                            {"object_type", typeof(String)}}
            };
        }

        /// <summary>
        /// The description column receives a short object type string in both
        /// ReloadModuleObjectsTable overloads.
        /// </summary>
        private static DataTable CreateModuleObjectsTable()
        {
            return new DataTable()
            {
                Columns =   {{"object_id", typeof(Int32)},
                             {"description", typeof(String)}}
            };
        }

        public void ReloadColumnsTable(IEnumerable<ColumnRow> columns)
        {
            // DataTable.Clear removes only the rows; the schema built in the constructor stays, so
            // the table can be refilled any number of times, and an empty input leaves it empty.
            Columns.Clear();
            // Rows.Add maps the values by position to name, position, datatype, description,
            // constraint_type, data_length, nullable, default_def and identity_def.
            columns.ToList().ForEach(column => Columns.Rows.Add(column.Name, column.Position, column.DataType, column.Description, column.ConstraintType, column.DataLength, column.Nullable, column.DefaultDef, column.IdentityDef));
        }
        public void ReloadParametersTable(IEnumerable<ParameterRow> parameters)
        {
            Parameters.Clear();
            // ToList enumerates the input once before any row is added; values go in by position,
            // matching CreateParametersTable.
            parameters.ToList().ForEach(parameter => Parameters.Rows.Add(parameter.Name, parameter.Position, parameter.DataType, parameter.Description, parameter.DataLength, parameter.ParameterMode));
        }

        public void ReloadTriggersTable(IEnumerable<TriggerRow> triggers)
        {
            Triggers.Clear();
            // Ten values in the declared column order, with Before through Disabled landing in the
            // short columns.
            triggers.ToList().ForEach(trigger =>
                Triggers.Rows.Add(trigger.Name,
                                    trigger.Before,
                                    trigger.After,
                                    trigger.InsteadOf,
                                    trigger.OnInsert,
                                    trigger.OnUpdate,
                                    trigger.OnDelete,
                                    trigger.Disabled,
                                    trigger.Definition,
                                    trigger.Description)
                                );
        }


        public void ReloadUpdatedTablesTable(IEnumerable<ObjectRow> updatedTables)
        {
            UpdatedTables.Clear();
            // Only name and schema are kept from each object row.
            updatedTables.ToList().ForEach(table => UpdatedTables.Rows.Add(table.Name, table.Schema));
        }

        public void ReloadRelationsTable(IEnumerable<RelationRow> relations)
        {
            Relations.Clear();
            // FKTable goes to fk_table_name and PKTable to pk_table_name, then both schemas
            // follow, so the argument order mirrors the column order rather than grouping by side.
            relations.ToList().ForEach(relation => Relations.Rows.Add(relation.Name, relation.FKTable, relation.PKTable, relation.FKTableSchema, relation.PKTableSchema, relation.Description, relation.UpdateRule, relation.DeleteRule));
        }

        /// <summary>
        /// Takes the same row type as ReloadRelationsTable, which keeps one row per relation, while
        /// this table keeps one row per relation column.
        /// </summary>
        public void ReloadRelationsColumnsTable(IEnumerable<RelationRow> relations)
        {
            RelationsColumns.Clear();
            // A relation with two columns yields two rows that share the relation name, tables and
            // schemas and differ in fk_column_name, pk_column_name and ordinal_position; a
            // relation with no columns adds nothing.
            relations.ToList().ForEach(relation => 
                relation.Columns.ToList().ForEach(column => RelationsColumns.Rows.Add(   relation.Name, 
                                                                                relation.FKTable, 
                                                                                relation.FKTableSchema, 
                                                                                column.ColumnFkName, 
                                                                                relation.PKTable, 
                                                                                relation.PKTableSchema, 
                                                                                column.ColumnPkName,
                                                                                column.OrdinalPosition))
            );

        }

        public void ReloadUniqueConstraintsTable(IEnumerable<UniqueConstraintRow> uniqueConstraints)
        {
            UniqueConstraints.Clear();
            // IsPK fills the int primary_key column, so its value must convert to int.
            uniqueConstraints.ToList().ForEach(uniqueConstraintColumn => UniqueConstraints.Rows.Add(uniqueConstraintColumn.Name, uniqueConstraintColumn.IsPK, uniqueConstraintColumn.Description, uniqueConstraintColumn.Disabled));
        }

        public void ReloadUniqueConstraintsColumnsTable(IEnumerable<UniqueConstraintRow> uniqueConstraints)
        {
            UniqueConstraintsColumns.Clear();
            // Each constraint contributes one row per column, with the constraint name last to
            // match CreateUniqueConstraintsColumnsTable; a constraint over three columns adds
            // three rows.
            uniqueConstraints.ToList().ForEach(uniqueConstraint =>
                uniqueConstraint.Columns.ToList().ForEach(column => UniqueConstraintsColumns.Rows.Add(column.ColumnName, column.OrdinalPosition, uniqueConstraint.Name))
            );
        }

        /// <summary>
        /// Rows persist between calls, so without this call AddObjectsIds keeps appending to the
        /// ids already present.
        /// </summary>
        public void ClearObjectsIds()
        {
            ObjectsIds.Rows.Clear();
        }

        /// <summary>
        /// Appends one row; the table has no key, so the same id can be added more than once.
        /// </summary>
        public void AddObjectsIds(int object_id, string description)
        {
            ObjectsIds.Rows.Add(object_id, description);
        }

        /// <summary>
        /// Builds a fresh single-column table with one object_id row per id, in list order; an
        /// empty list gives the column and no rows.
        /// </summary>
        public static DataTable CreateAndLoadIdTable(BindingList<int> idOfRowsToDelete)
        {
            DataTable objectsDataTable = new DataTable();
            objectsDataTable.Columns.Add("object_id", typeof(int));

            idOfRowsToDelete.ToList().ForEach(rowId => objectsDataTable.Rows.Add(rowId));

            return objectsDataTable;
        }

        /// <summary>
        /// database_id is repeated on every row; an empty object sequence yields an empty table
        /// with the four columns.
        /// </summary>
        public static DataTable ReloadIgnoredObjectsTable(int database_id, IEnumerable<ObjectRow> objects)
        {
            DataTable ignoredObjects = CreateIgnoredObjectsTable();
            objects.ToList().ForEach(dbObject =>
                                    ignoredObjects.Rows.Add(database_id,
                                                            dbObject.Schema,
                                                            dbObject.Name,
                                                            dbObject.TypeAsString));
            return ignoredObjects;
        }

        /// <summary>
        /// Single-object variant producing the same four-column layout as the overload that takes a
        /// sequence.
        /// </summary>
        public static DataTable ReloadIgnoredObjectsTable(int database_id, string schema, string name, string object_type)
        {
            DataTable ignoredObjects = CreateIgnoredObjectsTable();
            ignoredObjects.Rows.Add(database_id,
                                    schema,
                                    name,
                                    object_type);
            return ignoredObjects;
        }

        public static DataTable ReloadModuleObjectsTable(int module_id, List<MenuTree.DBTreeNode> objectNodes)
        {
            DataTable moduleObjectsTable = CreateModuleObjectsTable();
            // Each node becomes one row of its Id and the short string for its own object type, so
            // nodes of different types can share one table.
            objectNodes.ToList().ForEach(dbObject =>
                                    moduleObjectsTable.Rows.Add(dbObject.Id,
                                                                ObjectTypeEnum.TypeToStringShort(dbObject.ObjectType)));
            return moduleObjectsTable;
        }

        /// <summary>
        /// Builds rows from the grid's current selection, and every row gets the same description,
        /// the short form of objectType.
        /// </summary>
        public static DataTable ReloadModuleObjectsTable(int? module_id, DevExpress.XtraGrid.Views.Grid.GridView gridView, ObjectTypeEnum.ObjectType objectType)
        {
            DataTable moduleObjectsTable = CreateModuleObjectsTable();
            string objectTypeShortAsString = ObjectTypeEnum.TypeToStringShort(objectType);
            int object_id;
            DataRow dr;

            int[] selectedRowHandels = gridView.GetSelectedRows();

            // Walks the handles from last to first, so rows are added in reverse of the order
            // GetSelectedRows returned them.
            for (int i = selectedRowHandels.Count() - 1; i >= 0; i--)
            {
                dr = gridView.GetDataRow(selectedRowHandels[i]);
                // The key column name depends on objectType; each selected row must hold a value
                // that converts to an int, because .Value on a null result throws
                // InvalidOperationException.
                object_id = Classes.PrepareValue.ToInt(dr[ObjectTypeEnum.GetKeyFieldName(objectType)]).Value;
                moduleObjectsTable.Rows.Add(object_id, objectTypeShortAsString);
            }
            return moduleObjectsTable;
        }

        #endregion
    }
}
