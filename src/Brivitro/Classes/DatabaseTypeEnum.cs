/*
 * Maps the three database engine kinds to and from uppercase code strings and display names, and
 * folds the SQL Server 2000 variant into plain SqlServer through ToTypeGeneral.
 */
namespace Brivitro.Classes
{
    public class DatabaseTypeEnum
    {
        public enum DatabasetType { SqlServer = 1, Oracle = 2, SqlServer_2000 = 3 };

        /// <summary>
        /// Both SQL Server values collapse to SqlServer, so callers can treat the two alike; null
        /// or an undefined value returns null.
        /// </summary>
        public static DatabasetType? ToTypeGeneral(DatabasetType? databaseTyp)
        {
            switch (databaseTyp)
            {
                case DatabasetType.Oracle: return DatabasetType.Oracle;
                case DatabasetType.SqlServer: 
                case DatabasetType.SqlServer_2000: return DatabasetType.SqlServer;
            }
            return null;
        }

        /// <summary>
        /// The match is exact and case-sensitive: "SQLSERVER" parses but "SqlServer" returns null.
        /// TypeToString is the inverse for all three values.
        /// </summary>
        public static DatabasetType? StringToType(string databaseTypeString)
        {
            switch (databaseTypeString)
            {
                case "SQLSERVER": 
                    return DatabasetType.SqlServer;
                case "SQLSERVER_2000":
                    return DatabasetType.SqlServer_2000;
                case "ORACLE":
                    return DatabasetType.Oracle;

            }
            return null;
        }

        public static string TypeToString(DatabasetType? databasetType)
        {
            switch (databasetType)
            {
                case DatabasetType.SqlServer: return "SQLSERVER";
                case DatabasetType.SqlServer_2000: return "SQLSERVER_2000";
                case DatabasetType.Oracle: return "ORACLE";

            }
            return null;
        }

        /// <summary>
        /// Only two display names exist here, so SqlServer_2000 and null both return null.
        /// </summary>
        public static string TypeToStringForDisplay(DatabasetType? databasetType)
        {
            switch (databasetType)
            {
                case DatabasetType.SqlServer: return "SQL Server";
                case DatabasetType.Oracle: return "Oracle";

            }
            return null;
        }
    }
}
