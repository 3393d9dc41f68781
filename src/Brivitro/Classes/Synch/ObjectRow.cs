using System;
using System.Data;
using System.Linq;
using Brivitro.Classes.Synchronize;
using Brivitro.Data.MetadataServer;

namespace Brivitro.Classes.Synch
{
    /// <summary>
    /// A table, view, procedure or function; Id is its table_id or procedure_id.
    /// </summary>
    public class ObjectRow : BasicRow
    {
        public int ObjectId { get { return Id; } set { Id = value; } }
        public string Schema { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public ObjectTypeEnum.ObjectType? Type { get; set; }
        public string TypeAsString { get { return ObjectTypeEnum.TypeToString(Type); } }
        public string DisplayedName { get { return PrepareValue.CreateNameDisplayed(Name, Title); } }
        public string NameWithType { get { return ObjectTypeEnum.TypeToString(Type) + " " + (string.IsNullOrEmpty(Schema) ? "" : Schema + ".") + Name; } }
        /// <summary>
        /// Read from the source while synchronizing: the script of a view, procedure or function,
        /// a function's kind, the dates, and the state against the repository.
        /// </summary>
        public string Definition { get; set; }
        public string FunctionType { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }
        public DateTime? SynchronizationDate { get; set; }
        public SynchronizeStateEnum.SynchronizeState SynchronizeState { get; set; }
        /// <summary>
        /// Ticked to be imported; Exists: found in the source; IsIgnored: listed in ignored_objects.
        /// </summary>
        public bool IsChecked { get; set; }
        public bool Exists { get; set; }
        public bool IsIgnored { get; set; }

        public ObjectRow() { }

        /// <summary>
        /// From a row of the tables or procedures queries; the description is read when the query
        /// has it.
        /// </summary>
        public ObjectRow(DataRowView row) : base(row)
        {
            Id = Convert.ToInt32(RowValue.Get(row, "table_id") ?? row["procedure_id"]);
            Schema = RowValue.Get(row, "schema") as string;
            Name = PrepareValue.ToString(row["name"]);
            Title = RowValue.Get(row, "title") as string;
            Description = RowValue.Get(row, "description") as string;
            Type = ObjectTypeEnum.StringToType(PrepareValue.ToString(row["object_type"]));
            ModifyDate = RowValue.Get(row, "dbms_last_modification_date") as DateTime?;
            SynchronizationDate = RowValue.Get(row, "synchronization_date") as DateTime?;
        }

        /// <summary>
        /// Whether the object is linked to the module; false without a module.
        /// </summary>
        public static bool IsInModule(ObjectTypeEnum.ObjectType objectType, int objectId, int? moduleId)
        {
            if (moduleId == null)
                return false;
            DataView objects = null;
            switch (objectType)
            {
                case ObjectTypeEnum.ObjectType.Table: objects = DB.table.GetTablesByModuleWithoutDescription(moduleId.Value); break;
                case ObjectTypeEnum.ObjectType.View: objects = DB.table.GetViewsByModuleWithoutDescription(moduleId.Value); break;
                case ObjectTypeEnum.ObjectType.Procedure: objects = DB.procedure.GetProceduresByModuleWithoutDescription(moduleId.Value); break;
                case ObjectTypeEnum.ObjectType.Function: objects = DB.procedure.GetFunctionsByModuleWithoutDescription(moduleId.Value); break;
                default: return false;
            }
            string key = ObjectTypeEnum.GetKeyFieldName(objectType);
            return objects.Cast<DataRowView>().Any(x => Convert.ToInt32(x[key]) == objectId);
        }
    }
}
