/*
 * Holds one documented database's connection details and, while synchronizing, its object rows and
 * their counts. A row can be filled from the repository, or built by the two typed constructors
 * for an Oracle schema or a SQL Server database. All of them start from the defaults of the
 * parameterless constructor. ConnectionString is rebuilt from the current properties on every
 * read. TryConnection and GetVersion both use it and choose Oracle or SQL Server by the general
 * type derived from Type.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using Brivitro.Data.General;

namespace Brivitro.Classes.Synch
{
    /// <summary>
    /// A documented database: where it is, how to log in to it and, while synchronizing, its
    /// objects.
    /// </summary>
    public class DatabaseRow
    {
        public int? Id { get; set; }
        public DatabaseTypeEnum.DatabasetType? Type { get; set; }
        /// <summary>
        /// Recomputed on every read, so it follows any later change to Type.
        /// </summary>
        public DatabaseTypeEnum.DatabasetType? TypeGeneral { get { return DatabaseTypeEnum.ToTypeGeneral(Type); } }
        /// <summary>
        /// The SQL Server database, or the Oracle schema.
        /// </summary>
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Host { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Port { get; set; }
        public string ServiceName { get; set; }
        public bool WindowsAutentication { get; set; }
        public bool? UseDifferentSchema { get; set; }
        /// <summary>
        /// LIKE pattern for the names of the objects to synchronize; all by default.
        /// </summary>
        public string Filter { get; set; }
        public ObservableCollection<ObjectRow> tableRows { get; set; }
        public ObjectsCounter ObjectsCount { get; set; }
        public SynchConnectStateEnum.SynchConnectStateType ConnectAndSynchronizeState { get; set; }

        public DatabaseRow()
        {
            // The LIKE pattern % matches every name, and both the collection and the counter start
            // empty, so none of the three is null after any constructor.
            Filter = "%";
            tableRows = new ObservableCollection<ObjectRow>();
            ObjectsCount = new ObjectsCounter();
        }

        /// <summary>
        /// withCounter: the row also has the tables_count, views_count, procedures_count and
        /// functions_count columns.
        /// </summary>
        public DatabaseRow(DataRowView row, bool withCounter) : this()
        {
            // Id and type are read through PrepareValue. The text fields are read through
            // RowValue.Get and become null when the value is not a string.
            Id = PrepareValue.ToInt(row["database_id"]);
            Type = DatabaseTypeEnum.StringToType(PrepareValue.ToString(row["type"]));
            Name = RowValue.Get(row, "name") as string;
            Title = RowValue.Get(row, "title") as string;
            Description = RowValue.Get(row, "description") as string;
            Host = RowValue.Get(row, "host") as string;
            User = RowValue.Get(row, "user") as string;
            Password = RowValue.Get(row, "password") as string;
            Port = RowValue.Get(row, "port") as string;
            ServiceName = RowValue.Get(row, "service_name") as string;
            WindowsAutentication = RowValue.Flag(row.Row, "windows_authentication");
            UseDifferentSchema = RowValue.Flag(row.Row, "use_different_schema");
            // Each count column must hold a value Convert.ToInt32 accepts, because a DBNull there
            // throws.
            if (withCounter)
            {
                ObjectsCount.Add(ObjectTypeEnum.ObjectType.Table, Convert.ToInt32(row["tables_count"]));
                ObjectsCount.Add(ObjectTypeEnum.ObjectType.View, Convert.ToInt32(row["views_count"]));
                ObjectsCount.Add(ObjectTypeEnum.ObjectType.Procedure, Convert.ToInt32(row["procedures_count"]));
                ObjectsCount.Add(ObjectTypeEnum.ObjectType.Function, Convert.ToInt32(row["functions_count"]));
            }
        }

        /// <summary>
        /// An Oracle schema.
        /// </summary>
        public DatabaseRow(DatabaseTypeEnum.DatabasetType? type, string name, string title, string host, string login, string password,
            string port, string serviceName, int? id, bool useDifferentSchema) : this()
        {
            // Windows login stays off here, and Filter, the collection and the counter keep their
            // defaults.
            Type = type;
            Name = name;
            Title = title;
            Host = host;
            User = login;
            Password = password;
            Port = port;
            ServiceName = serviceName;
            Id = id;
            UseDifferentSchema = useDifferentSchema;
        }

        /// <summary>
        /// A SQL Server database.
        /// </summary>
        public DatabaseRow(DatabaseTypeEnum.DatabasetType? type, string name, string title, string host, string login, string password,
            bool windowsAuthentication, int? id) : this()
        {
            // Port, ServiceName and UseDifferentSchema stay null here.
            Type = type;
            Name = name;
            Title = title;
            Host = host;
            User = login;
            Password = password;
            WindowsAutentication = windowsAuthentication;
            Id = id;
        }

        public string ConnectionString
        {
            get
            {
                // Oracle values are put into the descriptor text as they are; for example, Host h,
                // Port p and ServiceName s give HOST=h, PORT=p and SERVICE_NAME=s. Any other
                // general type, including null, takes the SQL Server path below.
                if (TypeGeneral == DatabaseTypeEnum.DatabasetType.Oracle)
                    return "Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=" + Host + ")(PORT=" + Port + "))(CONNECT_DATA=(SERVICE_NAME="
                        + ServiceName + ")));User Id=" + User + ";Password=" + Password;
                // A null host or name becomes empty. For example, host srv, name db and Windows
                // login give "Data Source=srv;Initial Catalog=db;Integrated Security=True".
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder { DataSource = Host ?? string.Empty, InitialCatalog = Name ?? string.Empty };
                // With Windows login, User and Password are left out entirely.
                if (WindowsAutentication)
                    builder.IntegratedSecurity = true;
                else
                {
                    builder.UserID = User ?? string.Empty;
                    builder.Password = Password ?? string.Empty;
                }
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// Opens a connection to the database: an empty string when it opens, else the error.
        /// </summary>
        public string TryConnection()
        {
            try
            {
                // The connection is opened and disposed at once, since only whether Open succeeds
                // matters; callers test the result for emptiness.
                using (IDbConnection connection = TypeGeneral == DatabaseTypeEnum.DatabasetType.Oracle
                    ? (IDbConnection)new OracleConnection(ConnectionString) : new SqlConnection(ConnectionString))
                    connection.Open();
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Only the message is returned; the exception itself is not kept.
                return ex.Message;
            }
        }

        /// <summary>
        /// The server's version as a database type; null, after a message, when it cannot be read
        /// or is not supported.
        /// </summary>
        public DatabaseTypeEnum.DatabasetType? GetVersion()
        {
            return GeneralQueries.GetDatabaseVersion(TypeGeneral, ConnectionString);
        }
    }
}
