// SQL Server stand-in: one client connection. It logs in to PostgreSQL as the login's role with the login's
// password, runs each statement there and answers in TDS; USE opens the other database under the same login.
using System.Buffers.Binary;
using System.Data;
using System.Net.Sockets;
using Npgsql;

namespace SqlServerStandIn;

sealed class Session
{
    static int lastSpid = 50;
    static long lastTransaction;

    readonly TcpClient client;
    readonly Stream net;
    readonly int spid = Interlocked.Increment(ref lastSpid) & 0x7FFF;
    int packetSize = 4096;
    string login, password, application, loginDatabase, database;
    NpgsqlConnection pg;
    NpgsqlTransaction tx;
    byte[] txId;
    readonly System.Collections.Concurrent.BlockingCollection<(int, int, byte[])> inbox = new();
    volatile NpgsqlCommand running;
    volatile bool attention;

    public Session(TcpClient client) { this.client = client; net = client.GetStream(); }

    public void Run()
    {
        try
        {
            var (type, _, payload) = Read();
            if (type == 0x12) { SendPrelogin(); (type, _, payload) = Read(); }
            if (type != 0x10 || !Login(new TdsReader(payload))) return;
            new Thread(Receive) { IsBackground = true }.Start();
            while (true)
            {
                var (t, status, body) = inbox.Take();
                if (body == null) return;
                if (t == 0x06) attention = false;
                var w = new TdsWriter();
                if ((status & 0x18) != 0) Reset(w);
                var r = new TdsReader(body);
                switch (t)
                {
                    case 0x01: r.SkipAllHeaders(); Execute(r.Ucs2((body.Length - r.Pos) / 2), null, w, false); break;
                    case 0x03: Rpc(r, w); break;
                    case 0x0E: TransactionRequest(r, w); break;
                    case 0x06: w.DoneToken(TdsWriter.Done, TdsWriter.Attention, 0, 0); break;
                    // Bulk load and every other request type not listed above get error 8009 here,
                    // though SQL Server accepts them.
                    default: w.Message(8009, 16, $"Request type {t} is not supported by this stand-in."); w.DoneToken(TdsWriter.Done, TdsWriter.Error, 0, 0); break;
                }
                w.Send(net, 0x04, packetSize, spid);
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            try { tx?.Dispose(); pg?.Dispose(); } catch { }
            client.Dispose();
        }
    }

    /// <summary>Reads the client's messages while requests run, so that an attention (cancel) stops the running
    /// statement at once; the session answers the attention after the request.</summary>
    void Receive()
    {
        try
        {
            while (true)
            {
                var m = Read();
                if (m.Item1 == 0x06)
                {
                    attention = true;
                    if (Program.Trace) Console.WriteLine($"[{spid}] attention {DateTime.Now:ss.fff} running={running != null}");
                    try { running?.Cancel(); } catch (Exception e) { Console.Error.WriteLine(e.Message); }
                }
                inbox.Add(m);
                if (m.Item3 == null) return;
            }
        }
        catch (Exception) { inbox.Add((0, 0, null)); }
    }

    /// <summary>One message: its type, the first packet's status, and the joined payload (null at the end).</summary>
    (int, int, byte[]) Read()
    {
        var header = new byte[8];
        var body = new MemoryStream();
        int type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            if (!ReadFull(header)) return (0, 0, null);
            if (first) { type = header[0]; status = header[1]; }
            var part = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
            if (!ReadFull(part)) return (0, 0, null);
            body.Write(part);
            if ((header[1] & 1) != 0) return (type, status, body.ToArray());
        }
    }

    bool ReadFull(byte[] b)
    {
        for (int n = 0, k; n < b.Length; n += k)
            if ((k = net.Read(b, n, b.Length - n)) == 0) return false;
        return true;
    }

    /// <summary>PRELOGIN answer: version 12.0, no encryption, no MARS.</summary>
    void SendPrelogin()
    {
        var w = new TdsWriter();
        byte[][] options = { new byte[] { 12, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            w.U8(i);
            w.U8(offset >> 8); w.U8(offset); w.U8(0); w.U8(options[i].Length);
            offset += options[i].Length;
        }
        w.U8(0xFF);
        foreach (var o in options) w.Bytes(o);
        w.Send(net, 0x04, packetSize, spid);
    }

    bool Login(TdsReader r)
    {
        var b = r.B;
        uint version = BinaryPrimitives.ReadUInt32LittleEndian(b.AsSpan(4));
        packetSize = Math.Clamp(BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(8)), 512, 32767);
        string Field(int at, bool secret = false)
        {
            int off = BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(at)), len = BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(at + 2));
            var chars = b.AsSpan(off, len * 2).ToArray();
            if (secret) for (int i = 0; i < chars.Length; i++) { int x = chars[i] ^ 0xA5; chars[i] = (byte)((x << 4 | x >> 4) & 0xFF); }
            return System.Text.Encoding.Unicode.GetString(chars);
        }
        string host = Field(36);
        login = Field(40).ToLowerInvariant();
        password = Field(44, true);
        application = host + "|" + Field(48);
        string requested = Field(68).ToLowerInvariant();
        var w = new TdsWriter();
        try
        {
            // A LOGIN7 with no user name, as Windows integrated authentication sends, is refused
            // here, while SQL Server would log in with the integrated credentials.
            if (login.Length == 0) throw new SqlError(18456, $"Login failed for user '{login}'.", 14);
            Open(requested.Length > 0 ? requested : "master", true);
            if (requested.Length == 0)
            {
                var def = Scalar("SELECT current_setting('tds.default_database', true)") as string;
                if (!string.IsNullOrEmpty(def) && def != "master") try { Open(def, true); } catch (SqlError) { }
            }
        }
        catch (SqlError e)
        {
            if (e.Number == 4060) w.Message(4060, 11, e.Message);
            w.Message(18456, 14, $"Login failed for user '{login}'.");
            w.DoneToken(TdsWriter.Done, TdsWriter.Error, 0, 0);
            w.Send(net, 0x04, packetSize, spid);
            return false;
        }
        loginDatabase = database;
        w.EnvChange(1, database, "master");
        w.EnvChange(7, TdsWriter.Collation, new byte[0]);
        w.EnvChange(2, "us_english", "");
        w.LoginAck(version is 0x72090002 or 0x730A0003 or 0x730B0003 or 0x74000004 ? version : 0x74000004);
        w.EnvChange(4, packetSize.ToString(), "4096");
        if ((b[27] & 0x10) != 0) { w.U8(0xAE); w.U8(0xFF); }
        w.DoneToken(TdsWriter.Done, 0, 0, 0);
        w.Send(net, 0x04, packetSize, spid);
        return true;
    }

    /// <summary>Connects to the database as the login; a login with no user in it is refused as SQL Server does.</summary>
    void Open(string db, bool atLogin)
    {
        var cs = new NpgsqlConnectionStringBuilder
        {
            Host = "127.0.0.1", Port = Program.PgPort, Username = login, Password = password, Database = db,
            Pooling = false, ApplicationName = application.Length > 63 ? application[..63] : application,
            Options = "-c search_path=dbo,public,sys", Timeout = 15, CommandTimeout = 0,
        };
        var c = new NpgsqlConnection(cs.ConnectionString);
        try
        {
            c.Open();
            if (db != "master" && !HasUser(c)) // every login is a guest in master
                throw new SqlError(atLogin ? 4060 : 916, atLogin ? $"Cannot open database \"{db}\" requested by the login. The login failed."
                    : $"The server principal \"{login}\" is not able to access the database \"{db}\" under the current security context.", atLogin ? 11 : 14);
        }
        catch (Exception e)
        {
            c.Dispose();
            if (e is SqlError) throw;
            if (e is PostgresException { SqlState: "3D000" })
                throw atLogin ? new SqlError(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.", 11)
                    : new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
            if (e is PostgresException { SqlState: "28P01" or "28000" } || password.Length == 0) throw new SqlError(18456, $"Login failed for user '{login}'.", 14);
            throw new SqlError(4060, e.Message, 11);
        }
        pg?.Dispose();
        pg = c;
        database = db;
    }

    static bool HasUser(NpgsqlConnection c)
    {
        try
        {
            using var check = new NpgsqlCommand("SELECT sys.user_name() IS NOT NULL", c);
            return (bool)check.ExecuteScalar();
        }
        catch (PostgresException e) when (e.SqlState is "3F000" or "42883") { return true; } // a database without catalog.sql
    }

    object Scalar(string sql)
    {
        using var c = new NpgsqlCommand(sql, pg, tx);
        return c.ExecuteScalar();
    }

    /// <summary>The client reuses a pooled connection: back to the login's database, without a transaction.</summary>
    void Reset(TdsWriter w)
    {
        // Only the transaction and the database are reset here; SQL Server's reset also drops
        // temporary tables and restores SET options, which stay as they are unless the database is
        // reopened.
        if (tx != null) { tx.Dispose(); tx = null; }
        if (database != loginDatabase) try { Open(loginDatabase, false); } catch (SqlError) { }
        w.EnvChange(18, new byte[0], new byte[0]);
    }

    /// <summary>RPC requests: sp_executesql (by id 10 or name) and other procedures by name.</summary>
    void Rpc(TdsReader r, TdsWriter w)
    {
        r.SkipAllHeaders();
        while (r.More)
        {
            int nameLength = r.U16();
            // Of the procedures called by id only 10 is run; SQL Server also runs the others, such
            // as sp_prepare and sp_execute.
            string name = nameLength == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Ucs2(nameLength);
            r.U16();
            var names = new List<string>();
            var values = new List<object>();
            while (r.More && r.B[r.Pos] != 0xFF && r.B[r.Pos] != 0x80)
            {
                names.Add(r.BVarChar().TrimStart('@').ToLowerInvariant());
                // The status byte, which marks output parameters, is skipped, so no output values
                // are sent back as SQL Server would send them.
                r.U8();
                values.Add(r.TypedValue());
            }
            if (r.More) r.U8();
            bool ok;
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var prms = new Dictionary<string, object>();
                for (int i = 2; i < values.Count; i++) prms[names[i]] = values[i];
                ok = Execute(values.Count > 0 ? values[0] as string ?? "" : "", prms, w, true);
            }
            else if (name == "?")
            {
                w.Message(2812, 16, "This stand-in runs only sp_executesql among the procedures called by id.");
                ok = false;
            }
            else
            {
                var prms = new Dictionary<string, object>();
                for (int i = 0; i < values.Count; i++) prms[names[i].Length > 0 ? names[i] : "p" + i] = values[i];
                ok = Execute("EXEC " + name + " " + string.Join(", ", prms.Keys.Select(k => "@" + k + " = @" + k)), prms, w, true);
            }
            // The return status is always 0 here, not the value the procedure returns as in SQL
            // Server.
            if (ok) w.ReturnStatus(0);
            w.DoneToken(TdsWriter.DoneProc, (ok ? 0 : TdsWriter.Error) | (r.More ? TdsWriter.More : 0), 0, 0);
        }
    }

    /// <summary>Runs a batch's statements in order, stopping at the first error. In a procedure (sp_executesql)
    /// the results end in DONEINPROC and a USE lasts until it returns, as in SQL Server.</summary>
    bool Execute(string sql, Dictionary<string, object> prms, TdsWriter w, bool inProc)
    {
        int done = inProc ? TdsWriter.DoneInProc : TdsWriter.Done;
        string startDatabase = database;
        try
        {
            var statements = TSql.Translate(sql);
            for (int i = 0; i < statements.Count; i++)
            {
                var st = statements[i];
                if (attention) throw new SqlError(3617, "The request was cancelled.", 11);
                int more = inProc || i < statements.Count - 1 ? TdsWriter.More : 0;
                if (Program.Trace) Console.WriteLine($"[{spid} {database} {DateTime.Now:ss.fff}] {st.Sql ?? st.UseDatabase ?? st.Tran?.ToString()}");
                if (st.UseDatabase != null)
                {
                    if (st.UseDatabase != database)
                    {
                        if (tx != null) throw new SqlError(3902, "USE of another database inside a transaction is not supported by this stand-in.");
                        string old = database;
                        Open(st.UseDatabase, false);
                        if (!inProc) w.EnvChange(1, database, old);
                    }
                    w.DoneToken(done, more, 0, 0);
                }
                else if (st.Tran != null)
                {
                    TextTransaction(st.Tran.Value, w);
                    w.DoneToken(done, more, 0, 0);
                }
                else if (st.Sql == null) w.DoneToken(done, more, 0, 0);
                else Run(st, prms, w, done, more);
            }
            if (statements.Count == 0 && !inProc) w.DoneToken(done, 0, 0, 0);
            return true;
        }
        catch (Exception x)
        {
            var e = x as SqlError ?? new SqlError(50000, x.Message);
            if (e.Number == 50000) Console.Error.WriteLine(x);
            w.Message(e.Number, e.Class, e.Message);
            if (!inProc) w.DoneToken(done, TdsWriter.Error, 0, 0);
            return false;
        }
        finally
        {
            if (inProc && database != startDatabase)
                try { Open(startDatabase, false); } catch (SqlError) { }
        }
    }

    void Run(Statement st, Dictionary<string, object> prms, TdsWriter w, int done, int more)
    {
        using var cmd = new NpgsqlCommand(st.Sql, pg, tx);
        foreach (var name in st.Params)
        {
            if (prms == null || !prms.TryGetValue(name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"@{name}\".", 15);
            cmd.Parameters.Add(v is string s ? new NpgsqlParameter { Value = s, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Unknown }
                : new NpgsqlParameter { Value = v ?? DBNull.Value });
        }
        if (tx != null) tx.Save("tds_statement");
        try
        {
            running = cmd;
            if (attention) throw new SqlError(3617, "The request was cancelled.", 11);
            using (var r = cmd.ExecuteReader())
                Reply(st, r, w, done, more);
            running = null;
            if (tx != null) tx.Release("tds_statement");
        }
        catch (Exception e)
        {
            running = null;
            if (tx != null) try { tx.Rollback("tds_statement"); } catch (Exception) { }
            if (e is not PostgresException p) throw;
            if (Program.Trace) Console.WriteLine($"[{spid}] {p.SqlState} {p.MessageText}");
            throw Map(p);
        }
    }

    static void Reply(Statement st, NpgsqlDataReader r, TdsWriter w, int done, int more)
    {
        if (r.FieldCount > 0 && !st.Discard)
        {
            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : Value(r, i);
                rows.Add(row);
            }
            var cols = new List<Column>();
            for (int i = 0; i < r.FieldCount; i++)
            {
                var type = TypeOf(r.GetFieldType(i));
                int scale = 0;
                // The scale sent is the largest scale among the returned values, capped at 20, not
                // the column's declared scale that SQL Server sends: values 1.5 and 2.125 give
                // scale 3, and a result with no rows gives 0.
                if (type == ColType.Decimal)
                    foreach (var row in rows) if (row[i] is decimal d) scale = Math.Max(scale, d.Scale);
                cols.Add(new Column(r.GetName(i), type, Math.Min(scale, 20)));
            }
            w.ColMetadata(cols);
            foreach (var row in rows) w.Row(cols, row);
            w.DoneToken(done, more | TdsWriter.Count, 0xC1, rows.Count);
        }
        else
        {
            while (r.Read()) { }
            int n = r.RecordsAffected;
            int cmdCode = st.Verb switch { "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
            w.DoneToken(done, more | (cmdCode != 0 && n >= 0 ? TdsWriter.Count : 0), cmdCode, Math.Max(n, 0));
        }
    }

    static object Value(NpgsqlDataReader r, int i)
    {
        var v = r.GetValue(i);
        return v == null || v is DateTime or decimal or string or bool or byte[] or Guid || v.GetType().IsPrimitive ? v : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
    }

    static ColType TypeOf(Type t) =>
        t == typeof(bool) ? ColType.Bit : t == typeof(byte) ? ColType.Int1 : t == typeof(short) ? ColType.Int2 :
        t == typeof(int) ? ColType.Int4 : t == typeof(long) ? ColType.Int8 : t == typeof(float) ? ColType.Flt4 :
        t == typeof(double) ? ColType.Flt8 : t == typeof(DateTime) ? ColType.DateTime : t == typeof(decimal) ? ColType.Decimal :
        t == typeof(Guid) ? ColType.Guid : t == typeof(byte[]) ? ColType.Binary : ColType.NVarChar;

    /// <summary>PostgreSQL's error as SQL Server's number; the procedures of catalog.sql give theirs in HINT.</summary>
    static SqlError Map(PostgresException e)
    {
        if (e.SqlState == "P0001" && int.TryParse(e.Hint, out int own)) return new SqlError(own, e.MessageText);
        int n = e.SqlState switch
        {
            "42P01" => 208, "42703" => 207, "42883" => 195, "42601" => 102, "23505" => 2627, "23503" => 547, "23502" => 515,
            "42P07" or "42710" => 2714, "42P04" => 1801, "42501" => 229, "22P02" => 245, "22012" => 8134, "22001" => 8152,
            "3D000" => 911, "25001" => 226, _ => 50000,
        };
        // Every mapped error gets severity 16 except 229, which gets 14, though SQL Server gives
        // some of these, such as 2627, severity 14.
        return new SqlError(n, e.MessageText, n == 229 ? 14 : 16);
    }

    static readonly IsolationLevel[] Isolation =
        { IsolationLevel.ReadCommitted, IsolationLevel.ReadUncommitted, IsolationLevel.ReadCommitted, IsolationLevel.RepeatableRead,
          IsolationLevel.Serializable, IsolationLevel.RepeatableRead };

    /// <summary>Transaction manager requests: begin (5), commit (7), rollback (8), save (9).</summary>
    void TransactionRequest(TdsReader r, TdsWriter w)
    {
        r.SkipAllHeaders();
        int type = r.U16();
        try
        {
            if (type == 5) { int level = r.U8(); Begin(w, Isolation[Math.Min(level, 5)]); }
            else if (type is 7 or 8)
            {
                string name = r.BVarChar();
                bool again = r.More && (r.U8() & 1) != 0;
                // A named rollback always rolls back to a savepoint of that name, so it fails when
                // there is no such savepoint; in SQL Server the name of the outer transaction
                // rolls back the whole transaction.
                if (type == 8 && name.Length > 0) { Need(); tx.Rollback(name); }
                else { End(type == 7, w); if (again) Begin(w, IsolationLevel.ReadCommitted); }
            }
            else if (type == 9) { Need(); tx.Save(r.BVarChar()); }
            else throw new SqlError(8009, $"Transaction request {type} is not supported by this stand-in.");
            w.DoneToken(TdsWriter.Done, 0, 0, 0);
        }
        catch (Exception e)
        {
            var s = e as SqlError ?? (e is PostgresException p ? Map(p) : new SqlError(50000, e.Message));
            w.Message(s.Number, s.Class, s.Message);
            w.DoneToken(TdsWriter.Done, TdsWriter.Error, 0, 0);
        }
    }

    void TextTransaction(TranOp op, TdsWriter w)
    {
        if (op == TranOp.Begin) Begin(w, IsolationLevel.ReadCommitted);
        else End(op == TranOp.Commit, w);
    }

    void Need()
    {
        if (tx == null) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
    }

    void Begin(TdsWriter w, IsolationLevel level)
    {
        if (tx != null) throw new SqlError(8009, "Nested transactions are not supported by this stand-in.");
        tx = pg.BeginTransaction(level);
        txId = new byte[8];
        BinaryPrimitives.WriteInt64LittleEndian(txId, Interlocked.Increment(ref lastTransaction));
        w.EnvChange(8, txId, new byte[0]);
    }

    void End(bool commit, TdsWriter w)
    {
        Need();
        try { if (commit) tx.Commit(); else tx.Rollback(); }
        finally { tx.Dispose(); tx = null; }
        w.EnvChange(commit ? 9 : 10, new byte[0], txId);
    }
}
