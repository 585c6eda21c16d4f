// Stand-in for the Oracle client (Oracle.ManagedDataAccess): turns the project's Oracle SQL
// into SQLite SQL without changing its meaning. The text is split into tokens nested by
// parentheses, then rewritten:
//   a || b || c                          -> ORA_CAT(a, b, c)    (Oracle text of numbers and dates)
//   a / b                                -> a / ORA_DIV(b)      (real division, ORA-01476 on zero)
//   LISTAGG(x, s) WITHIN GROUP (ORDER BY k) -> ORA_LISTAGG(x, s, k)
//   ... WHERE ROWNUM <= n  (last clause) -> ... LIMIT n
//   FROM DUAL CONNECT BY LEVEL <= n      -> FROM (recursive row generator giving LEVEL 1..n)
//   :date + n - 1, :date1 - :date2       -> date arithmetic through julianday()
//   ORDER BY f(alias)                    -> ORDER BY f(aliased expression)  (Oracle's name lookup)
//   :name placeholders                   -> SQLite parameters, bound by name or by position
// and the bind values are converted as Oracle converts them (dates, numbers, '' as NULL; text
// that is no number, compared with a NUMBER column, raises ORA-01722).
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Oracle.ManagedDataAccess.Client
{
    internal static class SqlTranslator
    {
        private sealed class Node
        {
            public char Kind;           // w space, s string, n number, i identifier, p parameter, o operator, g group, r raw text
            public string Text;
            public List<Node> Items;    // a group's contents, without its parentheses
            public int Slot = -1;       // a parameter's bind index
            public object Value;        // a parameter's bound value
            public bool IsDate, Julian; // a parameter bound as a date, and one used in date arithmetic

            public Node Clone() => new Node { Kind = Kind, Text = Text, Items = Items?.Select(n => n.Clone()).ToList(), Slot = Slot, Value = Value, IsDate = IsDate };

            public bool Is(params string[] texts) => (Kind == 'i' || Kind == 'o') && texts.Any(t => string.Equals(t, Text, StringComparison.OrdinalIgnoreCase));
        }

        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "IN", "AS", "ON", "JOIN", "LEFT", "RIGHT", "INNER", "OUTER",
            "CROSS", "GROUP", "BY", "ORDER", "HAVING", "UNION", "ALL", "BETWEEN", "LIKE", "IS", "CASE", "WHEN", "THEN",
            "ELSE", "END", "DISTINCT", "OVER", "WITHIN", "VALUES", "INTO", "SET", "UPDATE", "DELETE", "INSERT", "LIMIT",
            "ASC", "DESC", "EXISTS", "WITH", "CONNECT",
        };

        internal static SQLiteCommand Translate(string sql, List<OracleParameter> parameters, bool bindByName, SQLiteConnection conn, HashSet<string> numberColumns)
        {
            List<Node> tree = Parse(sql);
            var holders = new List<Node>();
            Collect(tree, holders);
            var cmd = new SQLiteCommand(conn);
            for (int k = 0; k < holders.Count; k++)
            {
                Node h = holders[k];
                OracleParameter p = bindByName
                    ? parameters.FirstOrDefault(x => Names(x, h))
                    : k < parameters.Count ? parameters[k] : null;
                if (p == null)
                    throw new OracleException("ORA-01008: not all variables bound (" + h.Text + ")");
                h.Slot = k;
                h.Value = Value(p, out h.IsDate);
                cmd.Parameters.Add(new SQLiteParameter("@p" + k, h.Value));
            }
            // By name, a parameter that the SQL does not name is refused, as Oracle does.
            OracleParameter extra = bindByName ? parameters.FirstOrDefault(x => !holders.Any(h => Names(x, h))) : null;
            if (extra != null)
                throw new OracleException("ORA-01036: illegal variable name/number (" + extra.Name + ")");
            CheckNumbers(tree, numberColumns);
            OrderByAliases(tree);
            Rewrite(tree);
            var sb = new StringBuilder();
            Write(tree, sb);
            cmd.CommandText = sb.ToString();
            return cmd;
        }

        // Whether the parameter is the one that the placeholder names (":name", any case).
        private static bool Names(OracleParameter p, Node h)
        {
            return string.Equals(p.Name?.TrimStart(':'), h.Text.Substring(1), StringComparison.OrdinalIgnoreCase);
        }

        // Oracle's conversions of a bind value: typed binds first, then text in DD/MM/YYYY
        // becomes a DATE, empty text is NULL, numbers go as numbers.
        private static object Value(OracleParameter p, out bool isDate)
        {
            object v = p.Value;
            isDate = false;
            if (v == null || v is DBNull || v is string empty && empty.Length == 0)
                return DBNull.Value;
            switch (p.Type)
            {
                case OracleDbType.Date:
                    isDate = true;
                    if (v is DateTime date)
                        return OracleFunctions.Iso(date);
                    if (ParseDate(Convert.ToString(v), out DateTime parsed))
                        return OracleFunctions.Iso(parsed);
                    throw new OracleException("ORA-01843: not a valid month (" + v + ")");
                case OracleDbType.Int32:
                case OracleDbType.Int64:
                    return Convert.ToInt64(v is string s ? OracleFunctions.Number(s) : v, CultureInfo.InvariantCulture);
                case OracleDbType.Varchar2:
                case OracleDbType.NVarchar2:
                    // A Varchar2 or NVarchar2 value in DD/MM/YYYY form still falls through to the
                    // date parsing below and is sent as ISO date text. Oracle keeps such a bind as
                    // text, so it would match a VARCHAR2 column that holds the same DD/MM/YYYY
                    // string, and here it does not.
                    v = Convert.ToString(v);
                    if (((string)v).Length == 0)
                        return DBNull.Value;
                    break;
            }
            switch (v)
            {
                case DateTime date:
                    isDate = true;
                    return OracleFunctions.Iso(date);
                case string s:
                    if (ParseDate(s, out DateTime parsed))
                    {
                        isDate = true;
                        return OracleFunctions.Iso(parsed);
                    }
                    return s;
                case decimal _:
                case double _:
                case float _:
                    // Decimal values are sent as doubles, so digits beyond a double's precision
                    // are lost, where Oracle binds them as exact NUMBERs.
                    return Convert.ToDouble(v, CultureInfo.InvariantCulture);
                default:
                    return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            }
        }

        private static bool ParseDate(string s, out DateTime d)
        {
            d = default(DateTime);
            return Regex.IsMatch(s, @"^\s*\d{1,2}/\d{1,2}/\d{4}( \d{1,2}:\d{2}(:\d{2})?)?\s*$")
                && DateTime.TryParseExact(s.Trim(), new[] { "d/M/yyyy", "d/M/yyyy H:mm", "d/M/yyyy H:mm:ss" },
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        }

        // ---- tokens --------------------------------------------------------------------------

        private static List<Node> Parse(string sql)
        {
            var stack = new Stack<List<Node>>();
            var list = new List<Node>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                char kind;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                    kind = 'w';
                }
                else if (c == '-' && At(sql, i + 1) == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    kind = 'w';
                }
                else if (c == '/' && At(sql, i + 1) == '*')
                {
                    int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? sql.Length : e + 2;
                    kind = 'w';
                }
                else if (c == '\'' || c == '"')
                {
                    i++;
                    while (i < sql.Length && (sql[i] != c || At(sql, i + 1) == c))
                        i += sql[i] == c ? 2 : 1;
                    i++;
                    kind = c == '\'' ? 's' : 'i';
                }
                else if (char.IsDigit(c) || c == '.' && char.IsDigit(At(sql, i + 1)))
                {
                    while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    kind = 'n';
                }
                else if (char.IsLetter(c) || c == '_' || c == ':' && (char.IsLetterOrDigit(At(sql, i + 1)) || At(sql, i + 1) == '_'))
                {
                    i++;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || "_$#".IndexOf(sql[i]) >= 0
                        || sql[i] == '.' && (char.IsLetter(At(sql, i + 1)) || At(sql, i + 1) == '_')))
                        i++;
                    kind = c == ':' ? 'p' : 'i';
                }
                else if (c == '(')
                {
                    var group = new Node { Kind = 'g', Items = new List<Node>() };
                    list.Add(group);
                    stack.Push(list);
                    list = group.Items;
                    i++;
                    continue;
                }
                else if (c == ')')
                {
                    if (stack.Count == 0)
                        throw new OracleException("ORA-00933: SQL command not properly ended");
                    list = stack.Pop();
                    i++;
                    continue;
                }
                else
                {
                    string two = i + 1 < sql.Length ? sql.Substring(i, 2) : "";
                    i += two == "||" || two == "<=" || two == ">=" || two == "<>" || two == "!=" ? 2 : 1;
                    kind = 'o';
                }
                list.Add(new Node { Kind = kind, Text = sql.Substring(start, i - start) });
            }
            if (stack.Count > 0)
                throw new OracleException("ORA-00907: missing right parenthesis");
            return list;
        }

        private static char At(string s, int i) => i < s.Length ? s[i] : '\0';

        private static void Collect(List<Node> list, List<Node> holders)
        {
            foreach (Node n in list)
            {
                if (n.Kind == 'p') holders.Add(n);
                else if (n.Kind == 'g') Collect(n.Items, holders);
            }
        }

        private static void Write(List<Node> list, StringBuilder sb)
        {
            foreach (Node n in list)
            {
                if (n.Kind == 'g')
                {
                    sb.Append('(');
                    Write(n.Items, sb);
                    sb.Append(')');
                }
                else if (n.Kind == 'p')
                    sb.Append(n.Julian ? "julianday(@p" + n.Slot + ")" : "@p" + n.Slot);
                else
                    sb.Append(n.Text);
            }
        }

        private static Node Raw(string text) => new Node { Kind = 'r', Text = text };

        private static Node Group(IEnumerable<Node> items) => new Node { Kind = 'g', Items = items.ToList() };

        // Next / previous index that is not white space (Count / -1 when none).
        private static int Next(List<Node> l, int i)
        {
            do i++; while (i < l.Count && l[i].Kind == 'w');
            return i;
        }

        private static int Prev(List<Node> l, int i)
        {
            do i--; while (i >= 0 && l[i].Kind == 'w');
            return i;
        }

        private static bool Term(Node n) => n.Kind == 's' || n.Kind == 'n' || n.Kind == 'p' || n.Kind == 'g' || n.Kind == 'i' && !Keywords.Contains(n.Text);

        // Start of the operand that ends at i, or -1.
        private static int TermStart(List<Node> l, int i)
        {
            if (i < 0 || !Term(l[i]))
                return -1;
            if (l[i].Kind == 'g')
            {
                int p = Prev(l, i);
                if (p >= 0 && l[p].Kind == 'i' && !Keywords.Contains(l[p].Text))
                    return p;
            }
            return i;
        }

        // End of the operand that starts at i, or -1: a value, a group, a function call with an
        // optional OVER (...), CASE ... END, or one of these after a sign.
        private static int TermEnd(List<Node> l, int i)
        {
            if (i >= l.Count)
                return -1;
            if (l[i].Is("+", "-"))
                return TermEnd(l, Next(l, i));
            if (l[i].Is("CASE"))
            {
                for (int depth = 0; i < l.Count; i++)
                {
                    if (l[i].Is("CASE")) depth++;
                    else if (l[i].Is("END") && --depth == 0) return i;
                }
                return -1;
            }
            if (!Term(l[i]))
                return -1;
            if (l[i].Kind == 'i')
            {
                int g = Next(l, i);
                if (g < l.Count && l[g].Kind == 'g')
                {
                    i = g;
                    int over = Next(l, i), w = Next(l, over);
                    if (over < l.Count && l[over].Is("OVER") && w < l.Count && l[w].Kind == 'g')
                        i = w;
                }
            }
            return i;
        }

        // ---- Oracle's name lookup and conversions -----------------------------------------------

        // Text that is no number, bound against a NUMBER column (=, <, IN (...)), is ORA-01722.
        private static void CheckNumbers(List<Node> l, HashSet<string> numberColumns)
        {
            bool NumberColumn(int i) => i >= 0 && i < l.Count && l[i].Kind == 'i' && numberColumns.Contains(l[i].Text.Substring(l[i].Text.LastIndexOf('.') + 1));
            bool Compare(int i) => i >= 0 && i < l.Count && l[i].Is("=", "<>", "!=", "<", ">", "<=", ">=");
            bool NoNumber(Node n) => n.Kind == 'p' && n.Value is string s && !n.IsDate
                && !decimal.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal _);
            for (int i = 0; i < l.Count; i++)
            {
                bool bad = NoNumber(l[i]) && (Compare(Prev(l, i)) && NumberColumn(Prev(l, Prev(l, i))) || Compare(Next(l, i)) && NumberColumn(Next(l, Next(l, i))));
                if (l[i].Kind == 'g')
                {
                    int inWord = Prev(l, i);
                    bad = inWord >= 0 && l[inWord].Is("IN") && NumberColumn(Prev(l, inWord)) && l[i].Items.Any(NoNumber);
                    CheckNumbers(l[i].Items, numberColumns);
                }
                if (bad)
                    throw new OracleException("ORA-01722: invalid number");
            }
        }

        // In ORDER BY, Oracle finds a select-list alias before a column of the same name, so
        // ORDER BY ROUND(LUCRO / VALOR, 4) after SUM(LUCRO) AS LUCRO orders by the sums. SQLite
        // takes the column, so the aliased expression is put in its place.
        private static void OrderByAliases(List<Node> l)
        {
            foreach (Node n in l)
                if (n.Kind == 'g') OrderByAliases(n.Items);
            int select = l.FindIndex(n => n.Is("SELECT")), from = l.FindIndex(n => n.Is("FROM"));
            int order = l.FindIndex(n => n.Is("ORDER") && Next(l, l.IndexOf(n)) < l.Count && l[Next(l, l.IndexOf(n))].Is("BY"));
            if (select < 0 || from < select || order < from || l.Any(n => n.Is("UNION")))
                return;
            var aliases = new Dictionary<string, List<Node>>(StringComparer.OrdinalIgnoreCase);
            for (int k = select + 1, start = k; k <= from; k++)
            {
                if (k < from && !l[k].Is(","))
                    continue;
                int name = Prev(l, k), asWord = Prev(l, name);
                if (asWord > start && l[asWord].Is("AS") && l[name].Kind == 'i')
                    aliases[l[name].Text] = l.GetRange(start, asWord - start);
                start = k + 1;
            }
            for (int k = Next(l, order) + 1, start = k; k <= l.Count; k++)
            {
                if (k < l.Count && !l[k].Is(","))
                    continue;
                List<Node> item = l.GetRange(start, k - start).Where(n => n.Kind != 'w' && !n.Is("ASC", "DESC")).ToList();
                if (item.Count > 1 || item.Count == 1 && item[0].Kind == 'g')
                    Substitute(l, start, k, aliases);
                start = k + 1;
            }
        }

        private static void Substitute(List<Node> l, int from, int to, Dictionary<string, List<Node>> aliases)
        {
            for (int i = from; i < to; i++)
            {
                if (l[i].Kind == 'g')
                    Substitute(l[i].Items, 0, l[i].Items.Count, aliases);
                else if (l[i].Kind == 'i' && aliases.TryGetValue(l[i].Text, out List<Node> expression)
                    && !(expression.Count(n => n.Kind != 'w') == 1 && expression.First(n => n.Kind != 'w').Text == l[i].Text))
                    l[i] = Group(expression.Select(n => n.Clone()));
            }
        }

        // ---- rewrites ------------------------------------------------------------------------

        private static void Rewrite(List<Node> l)
        {
            foreach (Node n in l)
                if (n.Kind == 'g') Rewrite(n.Items);
            RewriteLevel(l);
        }

        // The rewrites of one level, once its groups are done.
        private static void RewriteLevel(List<Node> l)
        {
            ConnectBy(l);
            Rownum(l);
            ListAgg(l);
            DateArithmetic(l);
            Concat(l);
            Division(l);
        }

        // DUAL CONNECT BY LEVEL <= n  ->  (rows with LEVEL = 1..n); Oracle gives at least one row.
        private static void ConnectBy(List<Node> l)
        {
            for (int i = 0; i < l.Count; i++)
            {
                int c = Next(l, i), b = Next(l, c), v = Next(l, b), op = Next(l, v);
                if (!l[i].Is("DUAL") || op >= l.Count || !l[c].Is("CONNECT") || !l[b].Is("BY") || !l[v].Is("LEVEL") || !l[op].Is("<="))
                    continue;
                Node limit = Group(l.GetRange(op + 1, l.Count - op - 1));
                RewriteLevel(limit.Items);
                l.RemoveRange(i, l.Count - i);
                l.Add(Raw("(WITH RECURSIVE ORA_LEVEL(LEVEL) AS (SELECT 1 UNION ALL SELECT LEVEL + 1 FROM ORA_LEVEL WHERE LEVEL + 1 <= "));
                l.Add(limit);
                l.Add(Raw(") SELECT LEVEL FROM ORA_LEVEL) "));
                return;
            }
        }

        // WHERE ROWNUM <= n as the last clause of a query over an ordered subquery -> LIMIT n.
        private static void Rownum(List<Node> l)
        {
            for (int i = 0; i < l.Count; i++)
            {
                int r = Next(l, i), op = Next(l, r);
                // LIMIT counts rows after this query's own ORDER BY, while Oracle numbers ROWNUM
                // before that ordering. The two agree only when the ordering sits in a subquery.
                if (l[i].Is("WHERE") && op < l.Count && l[r].Is("ROWNUM") && l[op].Is("<="))
                {
                    l.RemoveRange(i, op - i + 1);
                    l.Insert(i, Raw("LIMIT "));
                    return;
                }
            }
        }

        private static void ListAgg(List<Node> l)
        {
            for (int i = 0; i < l.Count; i++)
            {
                int args = Next(l, i), within = Next(l, args), grp = Next(l, within), order = Next(l, grp);
                if (!l[i].Is("LISTAGG") || order >= l.Count || l[args].Kind != 'g' || !l[within].Is("WITHIN") || !l[grp].Is("GROUP") || l[order].Kind != 'g')
                    continue;
                List<Node> key = l[order].Items;
                int by = Next(key, Next(key, -1));
                l[i] = new Node { Kind = 'i', Text = "ORA_LISTAGG" };
                l[args].Items.Add(Raw(", "));
                l[args].Items.AddRange(key.Skip(by + 1).Where(n => !n.Is("ASC")));
                l.RemoveRange(args + 1, order - args);
            }
        }

        // Oracle date arithmetic on date binds: DATE + n is a DATE, DATE - DATE a number of days.
        private static void DateArithmetic(List<Node> l)
        {
            for (int i = 0; i < l.Count; i++)
            {
                // Only bind parameters that were converted to dates are treated as dates. Oracle
                // also applies DATE arithmetic to DATE columns and to functions such as SYSDATE.
                if (l[i].Kind != 'p' || !l[i].IsDate || l[i].Julian)
                    continue;
                int s = i, e = i, p;
                while ((p = Prev(l, s)) >= 0 && l[p].Is("+", "-") && TermStart(l, Prev(l, p)) >= 0)
                    s = TermStart(l, Prev(l, p));
                while ((p = Next(l, e)) < l.Count && l[p].Is("+", "-") && TermEnd(l, Next(l, p)) >= 0)
                    e = TermEnd(l, Next(l, p));
                if (s == e)
                    continue;
                int dates = 0;
                for (int k = s; k <= e; k++)
                {
                    if (l[k].Kind != 'p' || !l[k].IsDate)
                        continue;
                    l[k].Julian = true;
                    int before = Prev(l, k);
                    dates += before >= s && l[before].Is("-") ? -1 : 1;
                }
                if (dates == 1)
                {
                    l.Insert(e + 1, Raw(")"));
                    l.Insert(s, Raw("datetime("));
                }
                i = e;
            }
        }

        private static void Concat(List<Node> l)
        {
            for (int i = 0; i < l.Count; i++)
            {
                if (!l[i].Is("||"))
                    continue;
                int end = Prev(l, i), start = TermStart(l, end);
                if (start < 0)
                    throw new OracleException("ORA-00936: missing expression");
                var args = new List<Node>(l.GetRange(start, end - start + 1));
                for (int op = i; op < l.Count && l[op].Is("||"); op = Next(l, end))
                {
                    int from = Next(l, op);
                    end = TermEnd(l, from);
                    if (end < 0)
                        throw new OracleException("ORA-00936: missing expression");
                    args.Add(Raw(", "));
                    args.AddRange(l.GetRange(from, end - from + 1));
                }
                l.RemoveRange(start, end - start + 1);
                l.Insert(start, Group(args));
                l.Insert(start, new Node { Kind = 'i', Text = "ORA_CAT" });
                i = start + 1;
            }
        }

        private static void Division(List<Node> l)
        {
            for (int i = 0; i < l.Count; i++)
            {
                if (!l[i].Is("/"))
                    continue;
                int from = Next(l, i), end = TermEnd(l, from);
                if (end < 0)
                    throw new OracleException("ORA-00936: missing expression");
                // The divisor becomes a double in ORA_DIV, so the quotient is computed in floating
                // point. Oracle divides NUMBERs with decimal precision.
                Node divisor = Group(l.GetRange(from, end - from + 1));
                l.RemoveRange(from, end - from + 1);
                l.Insert(from, divisor);
                l.Insert(from, new Node { Kind = 'i', Text = "ORA_DIV" });
                i = from + 1;
            }
        }
    }
}
