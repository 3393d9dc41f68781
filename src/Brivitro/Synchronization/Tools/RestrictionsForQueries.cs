/*
 * Builds SQL WHERE fragments that restrict object names. JoinObjectsNames turns rows into a
 * quoted, comma-separated list or null. That result is passed as restrictions to
 * CreateRestrictionForNames, which emits an IN list when it is non-null and otherwise falls back
 * to an UPPER(field) like pattern. Single quotes in names and filters are doubled by
 * EscapeLiteral.
 */
using Brivitro.Classes.Synch;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.Synchronization.Tools
{
    public class RestrictionsForQueries
    {
        /// <summary>
        /// Exclusive upper bound. A list with this many names or more yields null, so callers fall
        /// back to the like filter. It is public, static and mutable.
        /// </summary>
        public static int maxObjects = 100;

        /// <summary>
        /// Changes list of objects (table, views) to string with comma separated names in '' marks. e.g. 'table1', 'views3'
        /// </summary>
        /// <param name="rows">list of tables/views</param>
        /// <returns></returns>
        public static string JoinObjectsNames(IEnumerable<ObjectRow> rows)
        {
            // rows is enumerated here and again by ToList, so a lazy source is read twice.
            int rowsCount = rows.Count();
            // if to much objects or no objects then no restriction wil be added
            if (rowsCount <= 0 || rowsCount >= maxObjects)
            {
                // Null tells CreateRestrictionForNames to use the like filter instead of an IN
                // list.
                return null;
            }

            StringBuilder tableNamesSb = new StringBuilder();
            // Example: names t1 and it's give "'t1', 'it''s', ", which the trim below turns into
            // "'t1', 'it''s'".
            rows.ToList().ForEach(x => tableNamesSb.Append("'").Append(EscapeLiteral(x.Name)).Append("', "));
            // removal of comma and space at the end 
            if (rowsCount > 0)
            {
                tableNamesSb.Remove(tableNamesSb.Length - 2, 2);
            }
            return tableNamesSb.ToString();
        }

        public static string CreateRestrictionForNames(string restrictions,
             string fieldName, string filter)
        {
            // Overload without a join word, so the result starts with a space.
            return CreateRestrictionForNames(null, restrictions, fieldName, filter);
        }

        public static string CreateRestrictionForNames(string joinWord, string restrictions,
             string fieldName, string filter)
        {
            // Example: joinWord "and", fieldName "name", restrictions "'t1'" gives " and name in
            // ('t1') ". With restrictions null and filter "T%" it gives " and UPPER(name) like
            // 'T%' ". The filter is used as given and is not upper-cased.
            return restrictions != null ?
                new StringBuilder().Append(joinWord).Append(" ")
                .Append(fieldName).Append(" in (")
                .Append(restrictions).Append(") ")
                .ToString() :
                new StringBuilder().Append(joinWord).Append(" UPPER(")
                .Append(fieldName).Append(") like '")
                .Append(EscapeLiteral(filter)).Append("' ")
                .ToString();
        }

        public static string CreateRestrictionForNames(string restrictions,
            string fieldName1, string fieldName2, string endingString,
            string filter)
        {
            return CreateRestrictionForNames(null, restrictions, fieldName1, fieldName2, endingString,
            filter);
        }

        /// <summary>
        /// The same restrictions string fills both IN lists, and filter is escaped once for each
        /// field.
        /// </summary>
        public static string CreateRestrictionForNames(string joinWord, string restrictions,
            string fieldName1, string fieldName2, string endingString,
            string filter)
        {
            // Both branches match either field (OR). endingString follows directly, with no space
            // before it.
            return restrictions != null ?
                new StringBuilder().Append(joinWord).Append(" ")
                .Append(fieldName1).Append(" in (")
                .Append(restrictions).Append(") or ")
                .Append(fieldName2).Append(" in (")
                .Append(restrictions).Append(")")
                .Append(endingString).Append(" ")
                .ToString() :
                new StringBuilder().Append(joinWord).Append(" UPPER(")
                .Append(fieldName1).Append(") like '")
                .Append(EscapeLiteral(filter)).Append("'")
                .Append(" or UPPER(")
                .Append(fieldName2).Append(") like '")
                .Append(EscapeLiteral(filter)).Append("'")
                .Append(endingString).Append(" ")
                .ToString();
        }

        private static string EscapeLiteral(string value)
        {
            // A null value stays null, and StringBuilder appends it as nothing.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
