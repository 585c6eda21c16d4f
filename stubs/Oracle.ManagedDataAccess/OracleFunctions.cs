// Stand-in for the Oracle client (Oracle.ManagedDataAccess): the Oracle functions the project's
// SQL calls, registered on each SQLite connection with Oracle's meaning (NVL, SUBSTR with start
// 0, ROUND, TRUNC, TO_DATE, TO_CHAR, LPAD), plus the helpers the translated text calls:
// ORA_CAT for "||", ORA_DIV for a divisor (ORA-01476 on zero) and ORA_LISTAGG for LISTAGG.
// Dates are stored as text "yyyy-MM-dd HH:mm:ss" and print as DD/MM/YYYY (NLS_DATE_FORMAT).
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Oracle.ManagedDataAccess.Client
{
    internal static class OracleFunctions
    {
        // SQLite ignores exceptions thrown by a function, so the first error is kept here and
        // the command raises it once the statement has run.
        [ThreadStatic] internal static string Error;

        private const SQLiteFunctionFlags Flags = SQLiteFunctionFlags.SQLITE_UTF8 | SQLiteFunctionFlags.SQLITE_DETERMINISTIC;
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        internal const string IsoFormat = "yyyy-MM-dd HH:mm:ss";

        internal static void Bind(SQLiteConnection conn)
        {
            // Only NULL counts as missing here, so an empty string '' stays ''. Oracle treats ''
            // as NULL, so NVL('', 'x') gives 'x' there.
            Scalar(conn, "NVL", 2, a => a[0] is DBNull ? a[1] : a[0]);
            Scalar(conn, "SUBSTR", 3, Substr);
            Scalar(conn, "ROUND", 2, Round);
            Scalar(conn, "TRUNC", 2, Trunc);
            Scalar(conn, "TO_DATE", 2, ToDateFn);
            Scalar(conn, "TO_CHAR", 1, ToChar);
            Scalar(conn, "TO_CHAR", 2, ToChar);
            Scalar(conn, "LPAD", 3, Lpad);
            Scalar(conn, "ORA_CAT", -1, a => Null(string.Concat(a.Select(Text))));
            Scalar(conn, "ORA_DIV", 1, Div);
            conn.BindFunction(new SQLiteFunctionAttribute("ORA_LISTAGG", 3, FunctionType.Aggregate, Flags), new ListAgg());
            conn.BindFunction(new SQLiteFunctionAttribute("SUM", 1, FunctionType.Window, Flags), new DecimalSum());
        }

        private static void Scalar(SQLiteConnection conn, string name, int args, Func<object[], object> body)
        {
            conn.BindFunction(new SQLiteFunctionAttribute(name, args, FunctionType.Scalar, Flags), new ScalarFunction(body));
        }

        private sealed class ScalarFunction : SQLiteFunction
        {
            private readonly Func<object[], object> body;

            public ScalarFunction(Func<object[], object> body) { this.body = body; }

            public override object Invoke(object[] args)
            {
                try { return body(args); }
                catch (Exception e)
                {
                    Error = Error ?? (e is FormatException || e is InvalidCastException ? "ORA-01722: invalid number" : e.Message);
                    return null;
                }
            }
        }

        // SUM in decimal, as Oracle adds NUMBERs (SQLite adds doubles), also as SUM(...) OVER ().
        private sealed class DecimalSum : SQLiteFunction
        {
            private sealed class State
            {
                public decimal Sum;
                public long Count;
            }

            public override void Step(object[] args, int stepNumber, ref object contextData) => Add(args[0], ref contextData, 1);

            public override void Inverse(object[] args, int stepNumber, ref object contextData) => Add(args[0], ref contextData, -1);

            public override object Value(object contextData) => Result(contextData);

            public override object Final(object contextData) => Result(contextData);

            private static void Add(object value, ref object contextData, int sign)
            {
                var state = contextData as State ?? new State();
                contextData = state;
                if (value is DBNull)
                    return;
                try
                {
                    state.Sum += sign * Number(value);
                    state.Count += sign;
                }
                catch (Exception)
                {
                    Error = Error ?? "ORA-01722: invalid number";
                }
            }

            /// <summary>
            /// The decimal sum is returned as a double, so digits beyond a double's precision are
            /// lost. An Oracle NUMBER sum keeps up to 38 digits.
            /// </summary>
            private static object Result(object contextData) => contextData is State s && s.Count > 0 ? (object)(double)s.Sum : null;
        }

        // LISTAGG(value, separator) WITHIN GROUP (ORDER BY key), translated to ORA_LISTAGG(value, separator, key).
        private sealed class ListAgg : SQLiteFunction
        {
            private sealed class State
            {
                public string Separator;
                public readonly List<KeyValuePair<object, string>> Items = new List<KeyValuePair<object, string>>();
            }

            public override void Step(object[] args, int stepNumber, ref object contextData)
            {
                var state = contextData as State ?? new State { Separator = Text(args[1]) ?? "" };
                contextData = state;
                string value = Text(args[0]);
                if (value != null)
                    state.Items.Add(new KeyValuePair<object, string>(args[2], value));
            }

            public override object Final(object contextData)
            {
                var state = contextData as State;
                if (state == null || state.Items.Count == 0)
                    return null;
                return string.Join(state.Separator, state.Items.OrderBy(i => i.Key, Comparer<object>.Create(CompareKeys)).Select(i => i.Value));
            }

            private static int CompareKeys(object x, object y)
            {
                if (x is DBNull || y is DBNull)
                    return (x is DBNull ? 1 : 0) - (y is DBNull ? 1 : 0);
                if (!(x is string) && !(y is string))
                    return Number(x).CompareTo(Number(y));
                return string.CompareOrdinal(Text(x), Text(y));
            }
        }

        internal static bool IsDate(string s) => Regex.IsMatch(s, @"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$");

        internal static DateTime ToDate(string s) => DateTime.ParseExact(s, IsoFormat, Inv);

        internal static string Iso(DateTime d) => d.ToString(IsoFormat, Inv);

        // Oracle's text of a value: numbers without trailing zeros (".5" for 0.5), dates as DD/MM/YYYY.
        internal static string Text(object v)
        {
            switch (v)
            {
                case null:
                case DBNull _:
                    return null;
                case string s:
                    return IsDate(s) ? ToDate(s).ToString("dd/MM/yyyy", Inv) : s;
                case DateTime d:
                    return d.ToString("dd/MM/yyyy", Inv);
                case long _:
                case int _:
                    return Convert.ToString(v, Inv);
                default:
                    string t = Number(v).ToString("0.############################", Inv);
                    return t.StartsWith("0.") ? t.Substring(1) : t.StartsWith("-0.") ? "-" + t.Substring(2) : t;
            }
        }

        internal static decimal Number(object v)
        {
            switch (v)
            {
                case string s:
                    return decimal.Parse(s.Trim(), NumberStyles.Float, Inv);
                case double d:
                    // SQLite computes in doubles: drop their rounding noise (within 1e-13).
                    decimal x = Convert.ToDecimal(d);
                    for (int places = 0; places < 15; places++)
                    {
                        decimal rounded = Math.Round(x, places);
                        if (Math.Abs(x - rounded) <= Math.Abs(x) * 1e-13m)
                            return rounded;
                    }
                    return x;
                default:
                    return Convert.ToDecimal(v, Inv);
            }
        }

        private static object Null(string s) => string.IsNullOrEmpty(s) ? null : s;

        private static object Substr(object[] a)
        {
            string s = Text(a[0]);
            if (s == null || a[1] is DBNull || a[2] is DBNull)
                return null;
            int start = (int)Math.Truncate(Number(a[1]));
            if (start == 0)
                start = 1;
            else if (start < 0)
                start += s.Length + 1;
            if (start < 1 || start > s.Length)
                return null;
            int length = (int)Math.Truncate(Number(a[2]));
            return length < 1 ? null : Null(s.Substring(start - 1, Math.Min(length, s.Length - start + 1)));
        }

        private static object Round(object[] a)
        {
            if (a[0] is DBNull || a[1] is DBNull)
                return null;
            int places = (int)Number(a[1]);
            return (double)Math.Round(Number(a[0]), places, MidpointRounding.AwayFromZero);
        }

        private static object Trunc(object[] a)
        {
            if (a[0] is DBNull)
                return null;
            if (a[0] is string s && IsDate(s))
            {
                DateTime d = ToDate(s);
                string unit = Text(a[1])?.ToUpperInvariant();
                if (unit == "MM" || unit == "MONTH")
                    return Iso(new DateTime(d.Year, d.Month, 1));
                if (unit == "YYYY" || unit == "YEAR")
                    return Iso(new DateTime(d.Year, 1, 1));
                // Any unit other than MM, MONTH, YYYY and YEAR truncates to the day here. Oracle's
                // TRUNC also knows units such as Q and IW.
                return Iso(d.Date);
            }
            decimal scale = (decimal)Math.Pow(10, (int)Number(a[1]));
            return (double)(Math.Truncate(Number(a[0]) * scale) / scale);
        }

        private static object ToDateFn(object[] a)
        {
            if (a[0] is DBNull)
                return null;
            if (a[0] is string iso && IsDate(iso))
                return iso;
            string s = Text(a[0]).Trim();
            string format = Text(a[1]);
            if (!DateTime.TryParseExact(s, new[] { NetFormat(format, true), NetFormat(format, false) }, Inv, DateTimeStyles.None, out DateTime d))
                throw new Exception("ORA-01861: literal does not match format string");
            return Iso(d);
        }

        private static object ToChar(object[] a)
        {
            if (a[0] is DBNull)
                return null;
            if (a[0] is string s && IsDate(s) && a.Length > 1)
                return ToDate(s).ToString(NetFormat(Text(a[1]), true), Inv);
            // A format given with a number or non-date text is ignored here, and the plain text of
            // the value comes back. Oracle's TO_CHAR applies number formats such as '0000.00'.
            return Text(a[0]);
        }

        // Oracle datetime format to .NET: padded for printing, lenient (d, M, H...) for parsing.
        private static string NetFormat(string oracle, bool padded)
        {
            // Only YYYY, HH24, HH, MI, MM, DD and SS are mapped. Any other Oracle element, such as
            // MON or AM, is passed to .NET unchanged, whereas Oracle's TO_DATE and TO_CHAR
            // understand them.
            return Regex.Replace(oracle ?? "", "YYYY|HH24|HH|MI|MM|DD|SS", m =>
            {
                switch (m.Value.ToUpperInvariant())
                {
                    case "YYYY": return "yyyy";
                    case "HH24": return padded ? "HH" : "H";
                    case "HH": return padded ? "hh" : "h";
                    case "MI": return padded ? "mm" : "m";
                    case "MM": return padded ? "MM" : "M";
                    case "DD": return padded ? "dd" : "d";
                    default: return padded ? "ss" : "s";
                }
            }, RegexOptions.IgnoreCase);
        }

        private static object Lpad(object[] a)
        {
            string s = Text(a[0]);
            string pad = Text(a[2]);
            if (s == null || pad == null || a[1] is DBNull)
                return null;
            int length = (int)Math.Truncate(Number(a[1]));
            if (length < 1)
                return null;
            if (s.Length >= length)
                return s.Substring(0, length);
            var sb = new StringBuilder();
            while (sb.Length < length - s.Length)
                sb.Append(pad);
            return sb.ToString(0, length - s.Length) + s;
        }

        private static object Div(object[] a)
        {
            if (a[0] is DBNull)
                return null;
            double divisor = a[0] is string ? (double)Number(a[0]) : Convert.ToDouble(a[0], Inv);
            if (divisor == 0)
                throw new Exception("ORA-01476: divisor is equal to zero");
            return divisor;
        }
    }
}
