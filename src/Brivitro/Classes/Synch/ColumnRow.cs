using System;
using System.Data;
using Brivitro.Classes.Synchronize;

namespace Brivitro.Classes.Synch
{
    /// <summary>
    /// A table's column. Read from the repository, DataType holds the type with its length.
    /// </summary>
    public class ColumnRow : BasicRow
    {
        /// <summary>
        /// The table (and its schema) a column read from the source belongs to.
        /// </summary>
        public string TableName { get; set; }
        public string TableSchema { get; set; }
        public string Title { get; set; }
        public int Position { get; set; }
        public string DataType { get; set; }
        public string DataLength { get; set; }
        public bool Nullable { get; set; }
        /// <summary>
        /// P for a primary key column, F for a foreign key column.
        /// </summary>
        public string ConstraintType { get; set; }
        public bool IsPk { get { return ConstraintType == "P"; } }
        public string Description { get; set; }
        public string DefaultDef { get; set; }
        public string IdentityDef { get; set; }

        public ColumnRow() { }

        public ColumnRow(DataRowView row) : base(row)
        {
            Id = Convert.ToInt32(row["column_id"]);
            Name = PrepareValue.ToString(row["name"]);
            Title = RowValue.Get(row, "title") as string;
            Position = PrepareValue.ToInt(row["ordinal_position"]) ?? 0;
            DataType = PrepareValue.ToString(row["datatypeLen"]);
            DataLength = RowValue.Get(row, "data_length") as string;
            Nullable = RowValue.Flag(row.Row, "nullable");
            ConstraintType = RowValue.Get(row, "constraint_type") as string;
            Description = RowValue.Get(row, "description") as string;
            DefaultDef = RowValue.Get(row, "default_def") as string;
            IdentityDef = RowValue.Get(row, "identity_def") as string;
        }
    }

    /// <summary>
    /// A procedure's or function's parameter. Read from the repository, DataType holds the type
    /// with its length.
    /// </summary>
    public class ParameterRow : BasicRow
    {
        public string ProcedureName { get; set; }
        public string ProcedureSchema { get; set; }
        public int Position { get; set; }
        public string DataType { get; set; }
        public string DataLength { get; set; }
        /// <summary>
        /// IN, OUT or both.
        /// </summary>
        public string ParameterMode { get; set; }
        public string Description { get; set; }

        public ParameterRow() { }

        public ParameterRow(DataRowView row) : base(row)
        {
            Id = Convert.ToInt32(row["parameter_id"]);
            Name = PrepareValue.ToString(row["name"]);
            Position = PrepareValue.ToInt(row["ordinal_position"]) ?? 0;
            DataType = PrepareValue.ToString(row["datatypeLen"]);
            DataLength = RowValue.Get(row, "data_length") as string;
            ParameterMode = RowValue.Get(row, "parameter_mode") as string;
            Description = RowValue.Get(row, "description") as string;
        }
    }
}
