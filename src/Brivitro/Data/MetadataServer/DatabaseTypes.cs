/*
 * Builds a shared static table of database type codes and display names, with one row each for
 * Oracle and SQL Server; it stays null until CreateDatabaseTypesDataSource runs, and each call
 * replaces it.
 */
using System.Data;
using Brivitro.Data;

namespace Brivitro.Data.MetadataServer
{
    public class DatabaseTypes
    {
        public static DataTable databaseTypesDataSource;
        public static void CreateDatabaseTypesDataSource()
        {
            databaseTypesDataSource = new DataTable();
            databaseTypesDataSource.Columns.Add("type", typeof(string));
            databaseTypesDataSource.Columns.Add("name", typeof(string));

            databaseTypesDataSource.Rows.Add("ORACLE", "Oracle");
            databaseTypesDataSource.Rows.Add("SQLSERVER", "SQL Server");
        }
    }
}
