/*
 * Reads the server's version text, database type and clock through GeneralQueries over a master
 * connection.
 */
using System;
using Brivitro.Data.General;
using Xunit;
using static Brivitro.Classes.DatabaseTypeEnum;

namespace Brivitro.Tests
{
    /// <summary>
    /// The editor's server queries (GeneralQueries) against the SQL Server stand-in (stubs/SqlServer).
    /// </summary>
    public class SqlServerStandInTests
    {
        private const string Master = "Data Source=127.0.0.1;Initial Catalog=master;User ID=sa;Password=Admin-Pass1";

        [Fact]
        public void ServerVersionAndClockAreReadAsTheEditorReadsThem()
        {
            Assert.StartsWith("Microsoft SQL Server 2014", GeneralQueries.GetVersionDescription(DatabasetType.SqlServer, Master));
            Assert.Equal(DatabasetType.SqlServer, GeneralQueries.GetDatabaseVersion(DatabasetType.SqlServer, Master));
            DateTime? time = GeneralQueries.GetServerTime(Master, DatabasetType.SqlServer);
            // The time must fall within a minute of local time either way.
            Assert.InRange(time.Value, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }
    }
}
