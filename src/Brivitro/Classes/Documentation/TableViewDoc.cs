/*
 * Holds the documentation for a table or view: its columns, unique constraints, both kinds of
 * relations and triggers, with the lists filled in by callers.
 */
using System.Data;
using System.ComponentModel;
using Brivitro.Data.MetadataServer;
using Brivitro.Tools;


namespace Brivitro.Classes.Documentation
{
    public class TableViewDoc : ObjectDoc
    {
        public BindingList<ColumnDoc> Columns { get; set; }
        public BindingList<UniqueContraintDoc> UniqueConstraints { get; set; }
        // relations by which the table refers to others (PK) and of other tables referring to it (FK)
        public BindingList<RelationsDoc> PKRelations { get; set; }
        public BindingList<RelationsDoc> FKRelations { get; set; }
        public BindingList<TriggerDoc> Triggers { get; set; }
        public TableViewDoc(DataRow row) : base(row, true)
        {
            // The base constructor runs first, so this joins the Name it left with the row's title
            // into the shown name.
            Name = PrepareValue.CreateNameDisplayed(Name, row["title"]);
        }
        public TableViewDoc(DataRow row, DocHeaders docHeaders, int order, ObjectTypeEnum.ObjectType objectType) : base(row, docHeaders, order, objectType)
        {
        }
    }
}
