using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Brivitro.Classes.Synchronize;
using Brivitro.Data.MetadataServer;
using Brivitro.Enums;

namespace Brivitro.Classes.Synch
{
    /// <summary>
    /// A relation between a foreign key table and a primary key table, with its column pairs.
    /// An editable relation ends its pairs with a blank one (ForAdding) to fill in.
    /// </summary>
    public class RelationRow : RelationContraintRow
    {
        /// <summary>
        /// -1 while no table is chosen.
        /// </summary>
        public int PKTableId { get; set; }
        public int FKTableId { get; set; }
        public string PKTable { get; set; }
        public string FKTable { get; set; }
        public string PKTableSchema { get; set; }
        public string FKTableSchema { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// e.g. "orders.customer_id = customers.id".
        /// </summary>
        public string JoinCondition { get; set; }
        public string UpdateRule { get; set; }
        public string DeleteRule { get; set; }
        public BindingList<RelationColumnRow> Columns { get; set; }

        public RelationRow(DataRowView row) : this(row, Licence.IsTableAddingUserRelationsEnabled) { }

        /// <summary>
        /// A relation read from the DBMS.
        /// </summary>
        internal RelationRow()
        {
            Source = UserTypeEnum.UserType.DBMS;
            Columns = new BindingList<RelationColumnRow>();
        }

        public RelationRow(DataRowView row, bool isEditingUserObjectsEnabled) : base(row, isEditingUserObjectsEnabled)
        {
            Id = Convert.ToInt32(row["table_relation_id"]);
            Name = RowValue.Get(row, "name") as string;
            PKTableId = Convert.ToInt32(row["pk_table_id"]);
            FKTableId = Convert.ToInt32(row["fk_table_id"]);
            PKTable = RowValue.Get(row, "pk_table_name") as string;
            FKTable = RowValue.Get(row, "fk_table_name") as string;
            PKTableSchema = RowValue.Get(row, "pk_table_schema") as string;
            FKTableSchema = RowValue.Get(row, "fk_table_schema") as string;
            Description = RowValue.Get(row, "description") as string;
            JoinCondition = RowValue.Get(row, "join_condition") as string;
            UpdateRule = RowValue.Get(row, "update_rule") as string;
            DeleteRule = RowValue.Get(row, "delete_rule") as string;
            Columns = new BindingList<RelationColumnRow>(DB.relationColumns.GetColumnsByRelationId(Id).Cast<DataRowView>()
                .Select(x => new RelationColumnRow(x)).ToList());
            if (IsEditable)
                AddEmptyColumn();
        }

        private RelationRow(int fkTableId) : base(Licence.IsTableAddingUserRelationsEnabled)
        {
            Source = UserTypeEnum.UserType.USER;
            RowState = ManagingRowsEnum.ManagingRows.ForAdding;
            FKTableId = fkTableId;
            PKTableId = -1;
            Columns = new BindingList<RelationColumnRow>();
            AddEmptyColumn();
        }

        /// <summary>
        /// Appends a blank user relation of the table, for adding, unless the list has one or the
        /// licence does not allow user relations.
        /// </summary>
        public static void AddEmpty(BindingList<RelationRow> relations, int tableId)
        {
            if (Licence.IsTableAddingUserRelationsEnabled && !relations.Any(x => x.RowState == ManagingRowsEnum.ManagingRows.ForAdding))
                relations.Add(new RelationRow(tableId));
        }

        /// <summary>
        /// A blank pair that got a column becomes Added, and a new blank pair is appended when none
        /// is left.
        /// </summary>
        public void AddEmptyColumn()
        {
            foreach (RelationColumnRow column in Columns.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.ForAdding
                && (x.ColumnFkId.HasValue || x.ColumnPkId.HasValue)))
                column.RowState = ManagingRowsEnum.ManagingRows.Added;
            if (!Columns.Any(x => x.RowState == ManagingRowsEnum.ManagingRows.ForAdding))
                Columns.Add(new RelationColumnRow { RowState = ManagingRowsEnum.ManagingRows.ForAdding, OrdinalPosition = Columns.Count + 1 });
        }

        public void ClearColumn()
        {
            Columns.Clear();
            AddEmptyColumn();
        }

        /// <summary>
        /// The complete pairs as column_fk_id, column_pk_id and ordinal_position (numbered from 1).
        /// </summary>
        public DataTable GetColumnsAsTable()
        {
            DataTable columns = new DataTable();
            columns.Columns.Add("column_fk_id", typeof(int));
            columns.Columns.Add("column_pk_id", typeof(int));
            columns.Columns.Add("ordinal_position", typeof(int));
            int position = 1;
            foreach (RelationColumnRow column in Columns.Where(x => x.ColumnFkId.HasValue && x.ColumnPkId.HasValue))
                columns.Rows.Add(column.ColumnFkId, column.ColumnPkId, position++);
            return columns;
        }
    }

    public class RelationColumnRow : BasicRow
    {
        public int? ColumnFkId { get; set; }
        public int? ColumnPkId { get; set; }
        public string ColumnFkName { get; set; }
        public string ColumnPkName { get; set; }
        public int OrdinalPosition { get; set; }

        public RelationColumnRow() { }

        public RelationColumnRow(DataRowView row)
        {
            ColumnFkId = PrepareValue.ToInt(row["column_fk_id"]);
            ColumnPkId = PrepareValue.ToInt(row["column_pk_id"]);
            ColumnFkName = RowValue.Get(row, "column_fk_name") as string;
            ColumnPkName = RowValue.Get(row, "column_pk_name") as string;
            OrdinalPosition = PrepareValue.ToInt(row["ordinal_position"]) ?? 0;
        }
    }
}
