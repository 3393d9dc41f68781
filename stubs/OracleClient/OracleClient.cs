// Stand-in for System.Data.OracleClient, Oracle's ADO.NET client (it needs Oracle's native client and an Oracle server,
// neither of which runs here). It keeps only the members the editor calls and hands each command on to PostgreSQL
// through Npgsql: the Oracle connection string picks host, port, database (service name), role and password; the SQL is
// rewritten by OracleSql; values come back as Oracle's client gives them (NUMBER as decimal, names in upper case).
// The Oracle dictionary views the editor reads are emulated in that database by oracle_dictionary.sql.
using System.Collections;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Npgsql;

namespace System.Data.OracleClient
{
    public sealed class OracleConnection : DbConnection
    {
        internal NpgsqlConnection Inner;

        public OracleConnection() { }

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }
        public override string Database => Inner?.Database;
        public override string DataSource => new OracleConnectionStringBuilder { ConnectionString = ConnectionString }.DataSource;
        public override string ServerVersion => Inner?.ServerVersion;
        public override ConnectionState State => Inner?.State ?? ConnectionState.Closed;

        public override void Open()
        {
            Inner = new NpgsqlConnection(ToPostgres(ConnectionString));
            Inner.Open();
        }

        public override void Close()
        {
            Inner?.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner?.Dispose();
                Inner = null;
            }
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
        /// <summary>
        /// Transactions and CreateCommand throw NotSupportedException here, though
        /// System.Data.OracleClient supports both.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();
        protected override DbCommand CreateDbCommand() => throw new NotSupportedException();

        /// <summary>
        /// "Data Source=host:port/service;User Id=u;Password=p" (EZConnect, "//" optional) or a TNS descriptor
        /// "(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=h)(PORT=p))(CONNECT_DATA=(SERVICE_NAME=s)))" (or SID=s) gives
        /// PostgreSQL host and port, database s and role u, both in lower case as Oracle folds unquoted names.
        /// </summary>
        internal static string ToPostgres(string connectionString)
        {
            var oracle = new OracleConnectionStringBuilder { ConnectionString = connectionString };
            string source = oracle.DataSource, user = oracle.UserID, password = oracle.Password;
            string host, port, service;
            if (source.StartsWith("("))
            {
                host = Tns(source, "HOST");
                port = Tns(source, "PORT");
                service = Tns(source, "SERVICE_NAME") ?? Tns(source, "SID");
            }
            else
            {
                Match m = Regex.Match(source, @"^(?://)?([^:/]+)(?::(\d+))?(?:/(.+))?$");
                host = m.Groups[1].Value;
                port = m.Groups[2].Success ? m.Groups[2].Value : null;
                service = m.Groups[3].Success ? m.Groups[3].Value : null;
            }
            var builder = new NpgsqlConnectionStringBuilder
            {
                Host = host,
                Port = int.Parse(port ?? "1521", CultureInfo.InvariantCulture),
                Database = service?.ToLowerInvariant(),
                Username = user?.ToLowerInvariant(),
                Password = password
            };
            return builder.ConnectionString;
        }

        private static string Tns(string descriptor, string key)
        {
            Match m = Regex.Match(descriptor, @"\(\s*" + key + @"\s*=\s*([^)\s]+)\s*\)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }
    }

    internal sealed class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string DataSource { get => Get("Data Source"); set => this["Data Source"] = value; }
        public string UserID { get => Get("User ID"); set => this["User ID"] = value; }
        public string Password { get => Get("Password"); set => this["Password"] = value; }

        private string Get(string key) => TryGetValue(key, out object value) ? value as string : "";
    }

    /// <summary>
    /// Unlike System.Data.OracleClient's OracleCommand, this class does not derive from DbCommand,
    /// so it cannot be passed where a DbCommand or IDbCommand is expected.
    /// </summary>
    public sealed class OracleCommand : IDisposable
    {
        public OracleCommand() { }

        public OracleCommand(string commandText, OracleConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OracleConnection Connection { get; set; }

        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        public OracleDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public OracleDataReader ExecuteReader(CommandBehavior behavior)
        {
            var command = new NpgsqlCommand(OracleSql.ToPostgres(CommandText), Connection.Inner);
            foreach (OracleParameter p in Parameters)
            {
                // Oracle stores an empty string as NULL.
                object value = p.Value == null || "".Equals(p.Value) ? DBNull.Value : p.Value;
                command.Parameters.AddWithValue(p.ParameterName.TrimStart(':'), value);
            }
            return new OracleDataReader(command.ExecuteReader(behavior));
        }

        /// <summary>
        /// Dispose does nothing here, while System.Data.OracleClient's command releases its
        /// resources.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class OracleParameter
    {
        public OracleParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public sealed class OracleParameterCollection : Collection<OracleParameter>
    {
        public OracleParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new OracleParameter(parameterName, value);
            Add(parameter);
            return parameter;
        }
    }

    /// <summary>
    /// Reads PostgreSQL's rows as Oracle's client does: integer and numeric columns are NUMBER, so they come back as
    /// decimal; column names come back in upper case.
    /// </summary>
    public sealed class OracleDataReader : DbDataReader
    {
        private readonly NpgsqlDataReader reader;

        internal OracleDataReader(NpgsqlDataReader reader)
        {
            this.reader = reader;
        }

        public override object GetValue(int ordinal)
        {
            object value = reader.GetValue(ordinal);
            return value is short || value is int || value is long ? Convert.ToDecimal(value, CultureInfo.InvariantCulture) : value;
        }

        public override Type GetFieldType(int ordinal)
        {
            Type type = reader.GetFieldType(ordinal);
            return type == typeof(short) || type == typeof(int) || type == typeof(long) ? typeof(decimal) : type;
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override string GetName(int ordinal) => reader.GetName(ordinal).ToUpperInvariant();
        public override int GetOrdinal(string name) => reader.GetOrdinal(name);
        public override string GetDataTypeName(int ordinal) => reader.GetDataTypeName(ordinal);
        public override int FieldCount => reader.FieldCount;
        public override bool HasRows => reader.HasRows;
        public override bool IsClosed => reader.IsClosed;
        public override int RecordsAffected => reader.RecordsAffected;
        public override int Depth => 0;
        public override bool Read() => reader.Read();
        public override bool NextResult() => reader.NextResult();
        public override bool IsDBNull(int ordinal) => reader.IsDBNull(ordinal);
        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal));
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal));
        public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal));
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal));
        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal));
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal));
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal));
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal));
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal));
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal));
        public override string GetString(int ordinal) => (string)GetValue(ordinal);
        public override Guid GetGuid(int ordinal) => reader.GetGuid(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        public override void Close()
        {
            reader.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                reader.Dispose();
            base.Dispose(disposing);
        }
    }
}
