// SQL Server stand-in: SQL Server's T-SQL dialect, as far as the project's code and scripts send it, rewritten into
// PostgreSQL's. A batch is cut into statements (with or without semicolons); each becomes one PostgreSQL statement
// or one action of the stand-in itself (USE, transactions).
using System.Text;

namespace SqlServerStandIn;

enum TokKind { Word, Quoted, Str, Var, Num, Sym }

/// <summary>A token; Sp tells whether blanks or comments came before it.</summary>
readonly record struct Tok(TokKind Kind, string Text, bool Sp)
{
    public string U => Kind == TokKind.Word ? Text.ToUpperInvariant() : null;
    public bool Is(string word) => Kind == TokKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsSym(string s) => Kind == TokKind.Sym && Text == s;
    public bool IsName => Kind == TokKind.Word || Kind == TokKind.Quoted;
    /// <summary>The name a word or [quoted] token stands for; names are case-insensitive, so kept in lower case.</summary>
    public string Name => Text.ToLowerInvariant();
}

enum TranOp { Begin, Commit, Rollback }

sealed class Statement
{
    public string Sql;            // PostgreSQL text; null for a statement with nothing to run
    public string UseDatabase;    // USE
    public TranOp? Tran;          // BEGIN TRAN, COMMIT, ROLLBACK
    public string Verb = "";      // first keyword, upper case
    public bool Discard;          // its rows are not the client's (the emulated procedures)
    public readonly List<string> Params = new(); // @names (lower case, without @) in $1.. order
}

static class TSql
{
    public static List<Statement> Translate(string batch)
    {
        var result = new List<Statement>();
        foreach (var s in Split(Tokenize(batch)))
            result.Add(new Rewriter(s).Statement());
        return result;
    }

    static List<Tok> Tokenize(string s)
    {
        var list = new List<Tok>();
        bool sp = false;
        int i = 0;
        char At(int k) => k < s.Length ? s[k] : '\0';
        while (i < s.Length)
        {
            char c = s[i];
            int st = i;
            if (char.IsWhiteSpace(c)) { i++; sp = true; continue; }
            if (c == '-' && At(i + 1) == '-') { while (i < s.Length && s[i] != '\n') i++; sp = true; continue; }
            if (c == '/' && At(i + 1) == '*')
            {
                int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = e < 0 ? s.Length : e + 2; sp = true; continue;
            }
            if (c == '\'' || (c is 'N' or 'n') && At(i + 1) == '\'')
            {
                i = c == '\'' ? i + 1 : i + 2;
                var b = new StringBuilder();
                while (i < s.Length)
                {
                    if (s[i] == '\'') { if (At(i + 1) == '\'') { b.Append('\''); i += 2; continue; } i++; break; }
                    b.Append(s[i++]);
                }
                list.Add(new Tok(TokKind.Str, b.ToString(), sp));
            }
            else if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"';
                var b = new StringBuilder();
                i++;
                while (i < s.Length)
                {
                    if (s[i] == close) { if (At(i + 1) == close) { b.Append(close); i += 2; continue; } i++; break; }
                    b.Append(s[i++]);
                }
                list.Add(new Tok(TokKind.Quoted, b.ToString(), sp));
            }
            else if (c == '@')
            {
                i++;
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] is '_' or '@' or '#' or '$')) i++;
                list.Add(new Tok(TokKind.Var, s[(st + 1)..i], sp));
            }
            else if (c == '0' && At(i + 1) is 'x' or 'X')
            {
                for (i += 2; Uri.IsHexDigit(At(i)); i++) { }
                list.Add(new Tok(TokKind.Num, "'\\x" + s[(st + 2)..i] + "'::bytea", sp));
            }
            else if (char.IsDigit(c) || c == '.' && char.IsDigit(At(i + 1)))
            {
                while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (At(i) is 'e' or 'E' && (char.IsDigit(At(i + 1)) || At(i + 1) is '-' or '+')) { i += 2; while (char.IsDigit(At(i))) i++; }
                list.Add(new Tok(TokKind.Num, s[st..i], sp));
            }
            else if (char.IsLetter(c) || c is '_' or '#')
            {
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] is '_' or '#' or '$' or '@')) i++;
                list.Add(new Tok(TokKind.Word, s[st..i], sp));
            }
            else
            {
                string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                i += two is "<>" or "!=" or ">=" or "<=" or "!<" or "!>" ? 2 : 1;
                list.Add(new Tok(TokKind.Sym, s[st..i], sp));
            }
            sp = false;
        }
        return list;
    }

    static readonly HashSet<string> Heads = new()
    {
        "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "USE", "EXEC", "EXECUTE", "GRANT", "REVOKE",
        "DENY", "DECLARE", "SET", "BEGIN", "COMMIT", "ROLLBACK", "PRINT", "TRUNCATE",
    };

    /// <summary>Cuts a batch into statements: at semicolons, and where a statement's first keyword follows a
    /// complete statement (T-SQL needs no separator).</summary>
    static List<List<Tok>> Split(List<Tok> toks)
    {
        var all = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0;
        bool body = false, seenSelect = false, seenSet = false;
        for (int i = 0; i < toks.Count; i++)
        {
            var t = toks[i];
            if (t.IsSym("(")) depth++;
            else if (t.IsSym(")")) depth--;
            bool cut = false;
            if (depth == 0 && !body && cur.Count > 0)
            {
                if (t.IsSym(";")) { all.Add(cur); cur = new List<Tok>(); continue; }
                string head = cur[0].U, u = t.U, prev = cur[^1].Kind == TokKind.Sym ? cur[^1].Text : cur[^1].U;
                bool afterList = prev is "," or "GRANT" or "REVOKE" or "DENY" or "ON" or "OF" or "FOR" or "AFTER" or "INSTEAD" or "THEN" or "OR";
                if (u != null && Heads.Contains(u) && !afterList)
                {
                    cut = u switch
                    {
                        "SELECT" => !(prev is "UNION" or "ALL" or "EXCEPT" or "INTERSECT" or "AS" or "DISTINCT")
                                    && !(head is "INSERT" or "DECLARE" && !seenSelect),
                        "SET" => !(head == "UPDATE" && !seenSet) && !(prev is "DELETE" or "UPDATE") && head != "ALTER",
                        "ALTER" or "DROP" => !(head == "ALTER" && i + 1 < toks.Count && (toks[i + 1].Is("COLUMN") || toks[i + 1].Is("CONSTRAINT"))),
                        _ => true,
                    };
                }
            }
            if (cut) { all.Add(cur); cur = new List<Tok>(); }
            if (cur.Count == 0)
            {
                if (t.IsSym(";")) continue;
                seenSelect = seenSet = false;
                body = t.Is("CREATE") || t.Is("ALTER") ? IsBody(toks, i + 1) : false;
            }
            if (depth == 0 && (t.Is("SELECT") || t.Is("VALUES"))) seenSelect = true;
            if (depth == 0 && t.Is("SET")) seenSet = true;
            cur.Add(t);
        }
        if (cur.Count > 0) all.Add(cur);
        return all;
    }

    /// <summary>CREATE PROCEDURE, FUNCTION, TRIGGER and VIEW run to the end of their batch.</summary>
    static bool IsBody(List<Tok> t, int i)
    {
        if (i < t.Count && t[i].Is("OR")) i += 2;
        return i < t.Count && (t[i].Is("PROC") || t[i].Is("PROCEDURE") || t[i].Is("FUNCTION") || t[i].Is("TRIGGER") || t[i].Is("VIEW"));
    }

    public static string Literal(string s) => s == null ? "NULL" : "'" + s.Replace("'", "''") + "'";
    public static string Ident(string s) => "\"" + s.ToLowerInvariant().Replace("\"", "\"\"") + "\"";

    /// <summary>Rewrites one statement.</summary>
    sealed class Rewriter
    {
        readonly List<Tok> t;
        readonly Statement st = new();
        readonly StringBuilder sb = new();

        public Rewriter(List<Tok> toks) { t = toks; }

        Tok T(int i) => i < t.Count ? t[i] : new Tok(TokKind.Sym, "", false);
        static SqlError Unsupported(string what) => new SqlError(102, "Incorrect syntax: " + what + " is not supported by this stand-in.", 15);

        public Statement Statement()
        {
            st.Verb = T(0).U ?? "";
            switch (st.Verb)
            {
                case "USE": st.UseDatabase = T(1).Name; return st;
                case "SET":
                    if (T(1).Is("TRANSACTION")) break;
                    return st; // SET NOCOUNT / ANSI_NULLS / QUOTED_IDENTIFIER ...: session options without effect here
                // SQL Server sends PRINT's text to the client as an informational message, but
                // this stub runs nothing and returns no message.
                case "PRINT": return st;
                case "BEGIN":
                    if (T(1).Is("TRAN") || T(1).Is("TRANSACTION")) { st.Tran = TranOp.Begin; return st; }
                    // SQL Server accepts BEGIN ... END blocks as statements, but this stub throws
                    // for any BEGIN that does not start a transaction.
                    throw Unsupported("BEGIN ... END");
                case "COMMIT": st.Tran = TranOp.Commit; return st;
                case "ROLLBACK": st.Tran = TranOp.Rollback; return st;
                case "EXEC": case "EXECUTE": Exec(); return st;
                case "GRANT": case "REVOKE": case "DENY":
                    if (Grant()) return st;
                    break;
                case "CREATE":
                    if (T(1).Is("DATABASE")) { st.Sql = "CREATE DATABASE " + Ident(T(2).Text); return st; }
                    if (T(1).Is("LOGIN")) { CreateLogin(); return st; }
                    if (T(1).Is("USER")) { CreateUser(); return st; }
                    if (T(1).Is("ROLE")) { Call("sys.create_role", Literal(T(2).Name)); return st; }
                    if (T(1).Is("PROC") || T(1).Is("PROCEDURE") || T(1).Is("FUNCTION") || T(1).Is("TRIGGER")) { Routine(); return st; }
                    break;
                case "DROP":
                    if (T(1).Is("LOGIN")) { Call("sys.drop_login", Literal(T(2).Name)); return st; }
                    if (T(1).Is("USER")) { Call("sys.drop_user", Literal(T(2).Name)); return st; }
                    break;
                case "ALTER":
                    if (T(1).Is("LOGIN")) { AlterLogin(); return st; }
                    if (T(1).Is("ROLE") && (T(3).Is("ADD") || T(3).Is("DROP")) && T(4).Is("MEMBER"))
                    {
                        Call("sys.role_member", Literal(T(2).Name), Literal(T(5).Name), T(3).Is("ADD") ? "true" : "false");
                        return st;
                    }
                    break;
            }
            Emit(0, t.Count);
            st.Sql = sb.ToString().Trim();
            return st;
        }

        void Call(string function, params string[] args)
        {
            st.Sql = "SELECT " + function + "(" + string.Join(", ", args) + ")";
            st.Discard = true;
        }

        /// <summary>WITH name = value, ... options as upper-case name to literal or name.</summary>
        Dictionary<string, Tok> Options(int i)
        {
            var o = new Dictionary<string, Tok>();
            for (; i + 2 < t.Count; i++)
                if (T(i).Kind == TokKind.Word && T(i + 1).IsSym("=")) { o[T(i).U] = T(i + 2); i += 2; }
            return o;
        }

        void CreateLogin()
        {
            // SQL Server also accepts CREATE LOGIN ... FROM WINDOWS or FROM CERTIFICATE, but this
            // stub throws unless WITH follows the login name.
            if (!T(3).Is("WITH")) throw Unsupported("CREATE LOGIN without WITH PASSWORD");
            var o = Options(4);
            if (!o.TryGetValue("PASSWORD", out var pwd) || pwd.Kind != TokKind.Str) throw Unsupported("CREATE LOGIN without a password literal");
            Call("sys.create_login", Literal(T(2).Name), Literal(pwd.Text),
                o.TryGetValue("DEFAULT_DATABASE", out var db) ? Literal(db.Name) : "NULL");
        }

        void AlterLogin()
        {
            var o = T(3).Is("WITH") ? Options(4) : new();
            // SQL Server's ALTER LOGIN also takes ENABLE, DISABLE, WITH NAME and other options,
            // but this stub throws unless a PASSWORD string literal is given.
            if (!o.TryGetValue("PASSWORD", out var pwd) || pwd.Kind != TokKind.Str) throw Unsupported("ALTER LOGIN other than WITH PASSWORD");
            Call("sys.alter_login", Literal(T(2).Name), Literal(pwd.Text));
        }

        void CreateUser()
        {
            string login = null;
            if ((T(3).Is("FOR") || T(3).Is("FROM")) && T(4).Is("LOGIN")) login = T(5).Name;
            else if (T(3).Is("WITHOUT")) throw Unsupported("CREATE USER WITHOUT LOGIN");
            Call("sys.create_user", Literal(T(2).Name), Literal(login));
        }

        /// <summary>GRANT/REVOKE/DENY ... TO|FROM principals: a database principal's PostgreSQL role is looked up
        /// when it runs (sys.grantee). DENY is a REVOKE here.</summary>
        bool Grant()
        {
            int to = -1, d = 0;
            for (int i = 1; i < t.Count; i++)
            {
                d += T(i).IsSym("(") ? 1 : T(i).IsSym(")") ? -1 : 0;
                if (d == 0 && (T(i).Is("TO") || T(i).Is("FROM"))) to = i;
            }
            if (to < 0) return false;
            Emit(1, to);
            var names = new List<string>();
            int k = to + 1;
            for (; T(k).IsName && !T(k).Is("WITH") && !T(k).Is("CASCADE"); k++)
            {
                names.Add("sys.grantee(" + Literal(T(k).Name) + ")");
                if (T(k + 1).IsSym(",")) k++;
            }
            string verb = st.Verb == "GRANT" ? "GRANT" : "REVOKE", rest = T(k).Is("WITH") ? " WITH GRANT OPTION" : "";
            string text = verb + " " + sb.ToString().Trim().Replace("%", "%%") + (verb == "GRANT" ? " TO " : " FROM ") + string.Join(", ", names.Select(_ => "%s")) + rest;
            st.Sql = $"DO $tds$BEGIN EXECUTE format({Literal(text)}, {string.Join(", ", names)}); END$tds$";
            return true;
        }

        /// <summary>EXEC procedure [@name =] value, ...: SQL Server's own procedures are functions in schema sys.</summary>
        void Exec()
        {
            int i = 1;
            // SQL Server stores the procedure's return status in the variable, but this stub
            // throws for EXEC @status = ... instead.
            if (T(1).Kind == TokKind.Var && T(2).IsSym("=")) throw Unsupported("EXEC @status =");
            var name = new StringBuilder();
            string last = null;
            for (; T(i).IsName || T(i).IsSym("."); i++)
            {
                if (T(i).IsName) last = T(i).Name;
                if (T(i).IsName && T(i + 1).IsSym(".") && T(i + 2).IsName && T(i + 3).IsSym(".")) { i++; continue; } // database.
                name.Append(T(i).IsName ? Ident(T(i).Text) : ".");
            }
            // SQL Server runs EXEC('...') and EXEC @sql as dynamic SQL, but this stub throws when
            // no procedure name precedes the arguments.
            if (last == null) throw Unsupported("EXEC of a string");
            var args = new List<string>();
            while (i < t.Count)
            {
                int end = i, depth = 0;
                for (; end < t.Count && !(depth == 0 && T(end).IsSym(",")); end++)
                    depth += T(end).IsSym("(") ? 1 : T(end).IsSym(")") ? -1 : 0;
                if (T(end - 1).Is("OUTPUT") || T(end - 1).Is("OUT")) end--;
                string prefix = "";
                if (T(i).Kind == TokKind.Var && T(i + 1).IsSym("=")) { prefix = Ident(T(i).Text) + " => "; i += 2; }
                sb.Clear();
                Emit(i, end);
                args.Add(prefix + sb.ToString().Trim());
                i = end;
                while (i < t.Count && !T(i).IsSym(",")) i++;
                i++;
            }
            if (last.StartsWith("sp_")) Call("sys." + last, args.ToArray());
            else st.Sql = "SELECT * FROM " + name + "(" + string.Join(", ", args) + ")";
        }

        string Part(int a, int b) { int m = sb.Length; Emit(a, b); var s = sb.ToString(m, sb.Length - m).Trim(); sb.Length = m; return s; }

        /// <summary>
        /// CREATE PROCEDURE name @p type, ... AS statements; CREATE FUNCTION name(@p type, ...) RETURNS type AS [BEGIN] RETURN
        /// expression [END]: LANGUAGE sql routines, the parameters read as $1, $2... CREATE TRIGGER name ON table AFTER|FOR|INSTEAD
        /// OF events AS statements: a trigger (per statement; per row for INSTEAD OF) that runs them from a trigger function of
        /// its name (the inserted and deleted tables are not emulated).
        /// </summary>
        void Routine()
        {
            string kind = T(1).Is("TRIGGER") ? "TRIGGER" : T(1).Is("FUNCTION") ? "FUNCTION" : "PROCEDURE";
            int i = 2;
            while (T(i + 1).IsSym(".")) i += 2;
            string name = Part(2, i + 1), shortName = Ident(T(i).Text);
            i++;
            if (kind == "TRIGGER")
            {
                int on = ++i;
                while (T(i + 1).IsSym(".")) i += 2;
                string table = Part(on, i + 1);
                bool insteadOf = T(++i).Is("INSTEAD");
                var events = new List<string>();
                for (i += insteadOf ? 2 : 1; i < t.Count && !T(i).Is("AS"); i++)
                    if (T(i).IsName) events.Add(T(i).U);
                st.Sql = $"DO $trg$BEGIN CREATE FUNCTION {name}() RETURNS trigger LANGUAGE plpgsql AS $tds$BEGIN {Part(i + 1, t.Count)}; RETURN NULL; END$tds$; "
                    + $"CREATE TRIGGER {shortName} {(insteadOf ? "INSTEAD OF" : "AFTER")} {string.Join(" OR ", events)} ON {table} "
                    + $"FOR EACH {(insteadOf ? "ROW" : "STATEMENT")} EXECUTE FUNCTION {name}(); END$trg$";
                return;
            }
            bool parens = T(i).IsSym("(");
            if (parens) i++;
            var declared = new List<string>();
            while (T(i).Kind == TokKind.Var)
            {
                st.Params.Add(T(i).Name);
                int e = i + 1, d = 0;
                for (; e < t.Count && !(d == 0 && (T(e).IsSym(",") || T(e).IsSym(")") || T(e).Is("AS") || T(e).Is("RETURNS"))); e++)
                    d += T(e).IsSym("(") ? 1 : T(e).IsSym(")") ? -1 : 0;
                declared.Add(Ident(T(i).Text) + " " + Part(i + 1, e));
                i = T(e).IsSym(",") ? e + 1 : e;
            }
            if (parens && T(i).IsSym(")")) i++;
            string returns = "";
            if (T(i).Is("RETURNS"))
            {
                int e = i + 1;
                while (e < t.Count && !T(e).Is("AS")) e++;
                returns = " RETURNS " + Part(i + 1, e);
                i = e;
            }
            int a = i + 1, b = t.Count;
            if (kind == "FUNCTION" && T(a).Is("BEGIN") && T(b - 1).Is("END")) { a++; b--; }
            string body = kind == "FUNCTION" && T(a).Is("RETURN") ? "SELECT " + Part(a + 1, b) : Part(a, b);
            st.Sql = $"CREATE {kind} {name}({string.Join(", ", declared)}){returns} LANGUAGE sql AS $tds${body}$tds$";
            st.Params.Clear();
        }

        void Out(string s, bool space) { if (space && sb.Length > 0) sb.Append(' '); sb.Append(s); }

        /// <summary>The tokens a..b rewritten, appended to sb.</summary>
        void Emit(int a, int b)
        {
            int depth = 0;
            var limits = new Dictionary<int, string>();
            var casts = new HashSet<int>();
            for (int i = a; i < b; i++)
            {
                var k = t[i];
                Tok prev = i > a ? t[i - 1] : default, next = T(i + 1);
                switch (k.Kind)
                {
                    case TokKind.Sym:
                        if (k.Text == "(") depth++;
                        if (k.Text == ")")
                        {
                            if (limits.Remove(depth, out var n)) Out("LIMIT " + n, true);
                            Out(")", k.Sp);
                            if (casts.Remove(depth)) sb.Append("::int");
                            depth--;
                            continue;
                        }
                        Out(k.Text, k.Sp);
                        continue;
                    case TokKind.Num:
                        Out(k.Text, k.Sp);
                        continue;
                    case TokKind.Str:
                        if (prev.Is("AS")) { Out(Ident(k.Text), true); continue; }
                        Out(Literal(k.Text), k.Sp);
                        if (prev.Is("LIKE") && !next.Is("ESCAPE") && !next.IsSym("+")) sb.Append(" ESCAPE ''");
                        continue;
                    case TokKind.Var:
                        if (k.Text.StartsWith('@')) { Out("sys." + Ident("@" + k.Text) + "()", k.Sp); continue; }
                        int p = st.Params.IndexOf(k.Name);
                        if (p < 0) { st.Params.Add(k.Name); p = st.Params.Count; } else p++;
                        Out("$" + p, k.Sp);
                        continue;
                }
                // A name: database.schema.object and database..object lose the database.
                if (next.IsSym(".") && !prev.IsSym("."))
                {
                    if (T(i + 2).IsName && T(i + 3).IsSym(".") && T(i + 4).IsName) { t[i + 2] = t[i + 2] with { Sp = k.Sp }; i++; continue; }
                    if (T(i + 2).IsSym(".")) { t[i + 3] = t[i + 3] with { Sp = k.Sp }; i += 2; continue; }
                }
                bool qualified = prev.IsSym(".") || next.IsSym(".");
                if (k.Kind == TokKind.Quoted)
                {
                    // [type] after a column's [name]
                    if (qualified || !(prev.IsName || prev.Is("AS")) || !TypeName(ref i, k.Sp, k.Text.ToUpperInvariant())) Out(Ident(k.Text), k.Sp);
                    continue;
                }
                string u = k.U;
                switch (u)
                {
                    // SQL Server applies the named collation to the expression or column, but this
                    // stub drops COLLATE and its name, so PostgreSQL's default collation decides
                    // comparisons.
                    case "COLLATE": i++; continue;
                    // SQL Server builds a clustered or nonclustered index as asked, but this stub
                    // drops the word, so PostgreSQL builds its ordinary index for the key.
                    case "CLUSTERED": case "NONCLUSTERED": continue;
                    // SQL Server places text and image data in the named filegroup, but this stub
                    // drops TEXTIMAGE_ON and the filegroup name after it.
                    case "TEXTIMAGE_ON": i++; continue;
                    // SQL Server places the table or index in the PRIMARY filegroup, but this stub
                    // drops the ON PRIMARY clause.
                    case "ON" when next.Is("PRIMARY") || next.Kind == TokKind.Quoted && next.Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase):
                        i++; continue;
                    case "INFORMATION_SCHEMA" when next.IsSym(".") && (T(i + 2).Is("ROUTINES") || T(i + 2).Is("PARAMETERS") || T(i + 2).Is("TABLE_CONSTRAINTS")):
                        Out("sys_is", k.Sp); continue;
                    case "TOP" when prev.Is("SELECT") || prev.Is("DISTINCT"):
                        {
                            int e = i + 1;
                            if (next.IsSym("(")) { int d = 0; do { d += T(e).IsSym("(") ? 1 : T(e).IsSym(")") ? -1 : 0; e++; } while (d > 0 && e < b); }
                            else e++;
                            int mark = sb.Length;
                            Emit(i + 1, e);
                            limits[depth] = sb.ToString(mark, sb.Length - mark).Trim();
                            sb.Length = mark;
                            i = e - 1;
                            continue;
                        }
                    case "COUNT" when next.IsSym("("):
                        casts.Add(depth + 1); break;
                    case "CONVERT" when next.IsSym("("):
                        i = Convert(i, k.Sp); continue;
                    case "IDENTITY" when !qualified:
                        Out("GENERATED BY DEFAULT AS IDENTITY", k.Sp);
                        if (next.IsSym("(") && T(i + 3).IsSym(",") && T(i + 5).IsSym(")"))
                        {
                            Out($"(START WITH {T(i + 2).Text} INCREMENT BY {T(i + 4).Text})", true);
                            i += 5;
                        }
                        continue;
                }
                if (!qualified && TypeName(ref i, k.Sp, u)) continue;
                Out(k.Text, k.Sp);
            }
            foreach (var n in limits.Values) Out("LIMIT " + n, true);
        }

        /// <summary>SQL Server's type names in DDL and casts; (max) is text or bytea.</summary>
        bool TypeName(ref int i, bool space, string u)
        {
            bool sized = T(i + 1).IsSym("(") && T(i + 3).IsSym(")");
            bool max = sized && T(i + 2).Is("MAX");
            string r = u switch
            {
                "NVARCHAR" or "VARCHAR" or "NCHAR" or "CHAR" when max => "text",
                "VARBINARY" or "BINARY" or "IMAGE" => "bytea",
                "NVARCHAR" => "varchar",
                "NCHAR" => "char",
                "NTEXT" => "text",
                "DATETIME" or "DATETIME2" or "SMALLDATETIME" => "timestamp",
                "DATETIMEOFFSET" => "timestamptz",
                "BIT" => "boolean",
                "TINYINT" => "smallint",
                "UNIQUEIDENTIFIER" => "uuid",
                "MONEY" => "numeric(19,4)",
                "SYSNAME" => "varchar(128)",
                _ => null,
            };
            if (r == null) return false;
            Out(r, space);
            if (sized && (max || r is "bytea" or "timestamp" or "timestamptz")) i += 3;
            return true;
        }

        /// <summary>CONVERT(type, expression[, style]) as a CAST; styles 120/121/20/21 (ODBC canonical) format the time.</summary>
        int Convert(int i, bool space)
        {
            var args = new List<(int, int)>();
            int d = 0, start = i + 2, j = i + 1;
            for (; j < t.Count; j++)
            {
                if (t[j].IsSym("(")) d++;
                else if (t[j].IsSym(")") && --d == 0) break;
                else if (d == 1 && t[j].IsSym(",")) { args.Add((start, j)); start = j + 1; }
            }
            args.Add((start, j));
            if (args.Count < 2) throw Unsupported("CONVERT with one argument");
            string Part((int a, int b) r) { int m = sb.Length; Emit(r.a, r.b); var s = sb.ToString(m, sb.Length - m).Trim(); sb.Length = m; return s; }
            string type = Part(args[0]), expr = Part(args[1]);
            string style = args.Count > 2 ? Part(args[2]) : null;
            // SQL Server formats the value according to any CONVERT style, but this stub formats
            // only styles 120, 20, 121 and 21; any other style is ignored and the result is a
            // plain CAST.
            if (style is "120" or "20") expr = $"to_char({expr}, 'YYYY-MM-DD HH24:MI:SS')";
            else if (style is "121" or "21") expr = $"to_char({expr}, 'YYYY-MM-DD HH24:MI:SS.MS')";
            Out($"CAST({expr} AS {type})", space);
            return j;
        }
    }
}
