using System;
using System.Data;

namespace Brivitro.Classes.Synch
{
    /// <summary>
    /// Reads a row's column that a query may leave out: null when it is missing or DBNull.
    /// </summary>
    static class RowValue
    {
        public static object Get(DataRowView row, string column)
        {
            return Get(row.Row, column);
        }

        public static object Get(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && !(row[column] is DBNull) ? row[column] : null;
        }

        public static bool Flag(DataRow row, string column)
        {
            object value = Get(row, column);
            return value != null && Convert.ToBoolean(value);
        }
    }
}
