using Brivitro.Classes;

namespace Brivitro.Data.QueryTools
{
    public class QueryDataTypes
    {
        /// <summary>
        /// The select-list item data_length for the column and parameter queries: the length of a
        /// text type ("max" for SQL Server's unlimited one), or precision and scale of a decimal
        /// number, e.g. 10,2; null otherwise. It ends in a space, since FROM may follow it directly.
        /// The columns it reads have the same names in both catalog views each system's queries
        /// read (INFORMATION_SCHEMA COLUMNS and PARAMETERS; ALL_TAB_COLUMNS and ALL_ARGUMENTS).
        /// </summary>
        public static string GetQueryForDataLength(DatabaseTypeEnum.DatabasetType? databaseType)
        {
            if (databaseType == DatabaseTypeEnum.DatabasetType.Oracle)
                return @"case when DATA_TYPE = 'NUMBER' and DATA_PRECISION is not null then DATA_PRECISION || ',' || DATA_SCALE
                    when CHAR_LENGTH > 0 then cast(CHAR_LENGTH as varchar(10)) end as data_length ";
            return @"case when CHARACTER_MAXIMUM_LENGTH = -1 then 'max'
                    when CHARACTER_MAXIMUM_LENGTH is not null then cast(CHARACTER_MAXIMUM_LENGTH as varchar(10))
                    when DATA_TYPE in ('decimal', 'numeric') then cast(NUMERIC_PRECISION as varchar(10)) + ',' + cast(NUMERIC_SCALE as varchar(10))
                    end as [data_length] ";
        }
    }
}
