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
    /// A primary or unique key of a table, with its columns. An editable key ends its columns with
    /// a blank one (ForAdding) to fill in.
    /// </summary>
    public class UniqueConstraintRow : RelationContraintRow
    {
        public int TableId { get; set; }
        public string TableName { get; set; }
        public string TableSchema { get; set; }
        public bool IsPK { get; set; }
        public bool Disabled { get; set; }
        public string Description { get; set; }
        public BindingList<UniqueConstraintColumnRow> Columns { get; set; }

        /// <summary>
        /// The icon shown: primary keys 0-3, unique keys 4-7, each as user key, deleted, active and
        /// disabled. Setting it chooses primary or unique.
        /// </summary>
        public int UniqueConstraintTypeInt
        {
            get
            {
                int kind = Source == UserTypeEnum.UserType.USER ? 0
                    : Status == SynchronizeStateEnum.SynchronizeState.Deleted ? 1 : Disabled ? 3 : 2;
                return (IsPK ? 0 : 4) + kind;
            }
            set { IsPK = value < 4; }
        }

        public UniqueConstraintRow(DataRowView row, bool isEditingUserObjectsEnabled) : base(row, isEditingUserObjectsEnabled)
        {
            Id = Convert.ToInt32(row["unique_constraint_id"]);
            TableId = Convert.ToInt32(row["table_id"]);
            Name = RowValue.Get(row, "name") as string;
            IsPK = RowValue.Flag(row.Row, "primary_key");
            Disabled = RowValue.Flag(row.Row, "disabled");
            Description = RowValue.Get(row, "description") as string;
            Columns = new BindingList<UniqueConstraintColumnRow>(DB.constraintColumn.GetConstraintColumnsByConstraintId(Id).Cast<DataRowView>()
                .Select(x => new UniqueConstraintColumnRow(x)).ToList());
            if (IsEditable)
                AddEmptyColumn();
        }

        /// <summary>
        /// A key read from the DBMS.
        /// </summary>
        internal UniqueConstraintRow()
        {
            Source = UserTypeEnum.UserType.DBMS;
            Columns = new BindingList<UniqueConstraintColumnRow>();
        }

        private UniqueConstraintRow(int tableId) : base(Licence.IsTableAddingUserConstraintsEnabled)
        {
            Source = UserTypeEnum.UserType.USER;
            RowState = ManagingRowsEnum.ManagingRows.ForAdding;
            TableId = tableId;
            Columns = new BindingList<UniqueConstraintColumnRow>();
            AddEmptyColumn();
        }

        /// <summary>
        /// Appends a blank user key of the table, for adding, unless the list has one or the
        /// licence does not allow user keys.
        /// </summary>
        public static void AddEmpty(BindingList<UniqueConstraintRow> constraints, int tableId)
        {
            if (Licence.IsTableAddingUserConstraintsEnabled && !constraints.Any(x => x.RowState == ManagingRowsEnum.ManagingRows.ForAdding))
                constraints.Add(new UniqueConstraintRow(tableId));
        }

        /// <summary>
        /// A blank column that got a column id becomes Added, and a new blank one is appended when
        /// none is left.
        /// </summary>
        public void AddEmptyColumn()
        {
            foreach (UniqueConstraintColumnRow column in Columns.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.ForAdding && x.ColumnId.HasValue))
                column.RowState = ManagingRowsEnum.ManagingRows.Added;
            if (!Columns.Any(x => x.RowState == ManagingRowsEnum.ManagingRows.ForAdding))
                Columns.Add(new UniqueConstraintColumnRow { RowState = ManagingRowsEnum.ManagingRows.ForAdding, OrdinalPosition = Columns.Count + 1 });
        }

        /// <summary>
        /// The chosen columns as column_id and ordinal_position (numbered from 1).
        /// </summary>
        public DataTable GetColumnsAsTable()
        {
            DataTable columns = new DataTable();
            columns.Columns.Add("column_id", typeof(int));
            columns.Columns.Add("ordinal_position", typeof(int));
            int position = 1;
            foreach (UniqueConstraintColumnRow column in Columns.Where(x => x.ColumnId.HasValue))
                columns.Rows.Add(column.ColumnId, position++);
            return columns;
        }
    }

    public class UniqueConstraintColumnRow : BasicRow
    {
        public int? ColumnId { get; set; }
        public string ColumnName { get; set; }
        public int OrdinalPosition { get; set; }

        public UniqueConstraintColumnRow() { }

        public UniqueConstraintColumnRow(DataRowView row)
        {
            ColumnId = PrepareValue.ToInt(row["column_id"]);
            ColumnName = RowValue.Get(row, "name") as string;
            OrdinalPosition = PrepareValue.ToInt(row["ordinal_position"]) ?? 0;
        }
    }
}
