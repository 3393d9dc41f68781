// Part of the System.Data.OracleClient stand-in: rewrites the Oracle forms of the editor's queries into PostgreSQL's.
// :name binds become @name; '' (NULL in Oracle) becomes NULL; NVL becomes COALESCE; GREATEST and LEAST give NULL when an
// argument is NULL, as in Oracle; TO_NUMBER(x) becomes CAST(x AS numeric); SYSDATE becomes LOCALTIMESTAMP(0); FROM DUAL
// is dropped; old-style outer joins ("a.x = b.y(+)" in WHERE, tables listed with commas in FROM) become LEFT JOINs.
// V$VERSION and the ALL_* views are views in the database (oracle_dictionary.sql), not rewrites.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OracleClient
{
    internal static class OracleSql
    {
        /// <summary>A token, or a parenthesised group when Kids is set.</summary>
        private sealed class Node
        {
            public string Text;
            public List<Node> Kids;
            public bool IsWord(string word) => Text != null && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            public bool IsBlank => Text != null && Text.Trim().Length == 0;
        }

        private static readonly Regex Token = new Regex(@"\s+|'(?:[^']|'')*'|""[^""]*""|--[^\n]*|\(\s*\+\s*\)|::|:\w+|[\w$#.]+|.", RegexOptions.Compiled);

        public static string ToPostgres(string sql)
        {
            int at = 0;
            List<Node> root = Parse(Token.Matches(sql).Cast<Match>().Select(m => m.Value).ToList(), ref at);
            Rewrite(root);
            return Emit(root);
        }

        private static List<Node> Parse(List<string> tokens, ref int at)
        {
            var nodes = new List<Node>();
            while (at < tokens.Count)
            {
                string t = tokens[at++];
                if (t == ")")
                    break;
                nodes.Add(t == "(" ? new Node { Kids = Parse(tokens, ref at) } : new Node { Text = t });
            }
            return nodes;
        }

        private static string Emit(IEnumerable<Node> nodes)
        {
            var sb = new StringBuilder();
            foreach (Node n in nodes)
                sb.Append(n.Kids == null ? n.Text : "(" + Emit(n.Kids) + ")");
            return sb.ToString();
        }

        private static void Rewrite(List<Node> nodes)
        {
            foreach (Node n in nodes.Where(n => n.Kids != null))
                Rewrite(n.Kids);
            for (int i = 0; i < nodes.Count; i++)
            {
                Node n = nodes[i];
                int next = NextNonBlank(nodes, i + 1);
                Node group = next < nodes.Count && nodes[next].Kids != null ? nodes[next] : null;
                if (n.Text == null)
                    continue;
                if (n.Text.StartsWith(":") && n.Text.Length > 1 && n.Text != "::")
                    n.Text = "@" + n.Text.Substring(1);
                else if (n.Text == "''")
                    n.Text = "NULL";
                else if (n.IsWord("SYSDATE"))
                    n.Text = "LOCALTIMESTAMP(0)";
                else if (n.IsWord("NVL") && group != null)
                    n.Text = "COALESCE";
                else if (n.IsWord("TO_NUMBER") && group != null && Split(group.Kids, ",").Count == 1)
                {
                    n.Text = "CAST";
                    group.Kids.Add(new Node { Text = " AS numeric" });
                }
                else if ((n.IsWord("GREATEST") || n.IsWord("LEAST")) && group != null)
                {
                    string anyNull = string.Join(" OR ", Split(group.Kids, ",").Select(a => "(" + Emit(a).Trim() + ") IS NULL"));
                    n.Text = "CASE WHEN " + anyNull + " THEN NULL ELSE " + n.Text + "(" + Emit(group.Kids) + ") END";
                    nodes.RemoveRange(i + 1, next - i);
                }
                else if (n.IsWord("FROM") && next < nodes.Count && nodes[next].IsWord("DUAL"))
                    nodes.RemoveRange(i, next - i + 1);
            }
            if (nodes.Any(n => n.Text != null && n.Text.StartsWith("(")))
                RewriteOuterJoins(nodes);
        }

        /// <summary>
        /// In each SELECT of this level whose WHERE holds "(+)": the FROM items named by the "(+)" side become
        /// "LEFT JOIN item ON (their conditions)" after the other items, which are joined with CROSS JOIN.
        /// </summary>
        private static void RewriteOuterJoins(List<Node> nodes)
        {
            int start = 0;
            for (int i = 0; i <= nodes.Count; i++)
            {
                if (i < nodes.Count && !(nodes[i].IsWord("UNION") || nodes[i].IsWord("INTERSECT") || nodes[i].IsWord("MINUS")))
                    continue;
                int from = FindWord(nodes, start, i, "FROM"), where = FindWord(nodes, from + 1, i, "WHERE");
                if (where < i && nodes.Skip(where).Take(i - where).Any(n => n.Text != null && n.Text.StartsWith("(")))
                {
                    int end = new[] { "GROUP", "ORDER", "HAVING", "CONNECT" }.Select(w => FindWord(nodes, where, i, w)).Min();
                    string joined = JoinText(nodes.GetRange(from + 1, where - from - 1), nodes.GetRange(where + 1, end - where - 1));
                    nodes.RemoveRange(from + 1, end - from - 1);
                    nodes.Insert(from + 1, new Node { Text = joined });
                    i -= end - from - 2;
                }
                start = i + 1;
            }
        }

        private static string JoinText(List<Node> fromItems, List<Node> conditions)
        {
            List<List<Node>> items = Split(fromItems, ",");
            var alias = items.Select(it => it.LastOrDefault(n => n.Text != null && !n.IsBlank)?.Text ?? "").ToList();
            var on = items.Select(it => new List<string>()).ToList();
            var rest = new List<string>();
            foreach (List<Node> condition in Split(conditions, "AND"))
            {
                int plus = condition.FindIndex(n => n.Text != null && n.Text.StartsWith("("));
                if (plus < 0)
                {
                    rest.Add(Emit(condition).Trim());
                    continue;
                }
                string column = condition.Take(plus).Last(n => !n.IsBlank).Text;
                // The "(+)" column must be qualified by the alias or name that ends its FROM item;
                // Oracle also accepts an unqualified column there, which throws
                // NotSupportedException here.
                int item = alias.FindIndex(a => string.Equals(a, column.Substring(0, Math.Max(0, column.LastIndexOf('.'))), StringComparison.OrdinalIgnoreCase));
                if (item < 0)
                    throw new NotSupportedException("Outer join on an unknown table: " + Emit(condition));
                on[item].Add(Emit(condition.Where(n => n.Text == null || !n.Text.StartsWith("("))).Trim());
            }
            var sb = new StringBuilder(" ");
            sb.Append(string.Join(" CROSS JOIN ", items.Where((it, k) => on[k].Count == 0).Select(it => Emit(it).Trim())));
            for (int k = 0; k < items.Count; k++)
                if (on[k].Count > 0)
                    sb.Append(" LEFT JOIN ").Append(Emit(items[k]).Trim()).Append(" ON ").Append(string.Join(" AND ", on[k]));
            if (rest.Count > 0)
                sb.Append(" WHERE ").Append(string.Join(" AND ", rest));
            return sb.Append(" ").ToString();
        }

        /// <summary>Splits a level at a separator token (a comma, or a word such as AND).</summary>
        private static List<List<Node>> Split(List<Node> nodes, string separator)
        {
            var parts = new List<List<Node>> { new List<Node>() };
            foreach (Node n in nodes)
            {
                if (n.IsWord(separator))
                    parts.Add(new List<Node>());
                else
                    parts[parts.Count - 1].Add(n);
            }
            return parts;
        }

        private static int NextNonBlank(List<Node> nodes, int at)
        {
            while (at < nodes.Count && nodes[at].IsBlank)
                at++;
            return at;
        }

        private static int FindWord(List<Node> nodes, int from, int to, string word)
        {
            for (int i = from; i < to; i++)
                if (nodes[i].IsWord(word))
                    return i;
            return to;
        }
    }
}
