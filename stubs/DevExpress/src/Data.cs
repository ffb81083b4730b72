// Stand-in for DevExpress WinForms (DevExpress.Data, DevExpress.Data.Filtering.Helpers): written from the callers in this tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Object }
    public enum SummaryItemType { Count }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { ControllerRow = controllerRow; }
        /// <summary>Handle of the row whose selection changed (invalid for a whole-selection refresh).</summary>
        public int ControllerRow { get; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Data.Filtering.Helpers
{
    /// <summary>
    /// Evaluates a criteria string over the given properties: [Prop] compared with =, &lt;&gt;, &lt;, &lt;=, &gt;, &gt;=,
    /// Like ('%' and '_' wildcards), In (...), Between (a, b), Is [Not] Null, And/Or/Not, parentheses and the functions
    /// Contains, StartsWith, EndsWith, Len, Upper, Lower, Trim, IsNullOrEmpty. Literals: 'text', numbers, True, False, Null.
    /// </summary>
    public class ExpressionEvaluator
    {
        private readonly PropertyDescriptorCollection _properties;
        private readonly Func<object, object> _expression;
        private List<string> _tokens;
        private int _pos;

        public ExpressionEvaluator(PropertyDescriptorCollection properties, string criteria)
        {
            _properties = properties;
            _tokens = Tokenize(criteria ?? "");
            _pos = 0;
            _expression = _tokens.Count == 0 ? (r => true) : ParseOr();
            if (_pos < _tokens.Count) throw new ArgumentException("Unexpected '" + _tokens[_pos] + "' in criteria: " + criteria);
        }

        private bool Fit(object row) => _expression(row) is bool b && b;

        public ICollection Filter(IEnumerable rows)
        {
            var result = new ArrayList();
            foreach (var row in rows)
                if (Fit(row)) result.Add(row);
            return result;
        }

        private static List<string> Tokenize(string s)
        {
            var tokens = new List<string>();
            for (var i = 0; i < s.Length;)
            {
                var c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '\'')
                {
                    var sb = new StringBuilder("'");
                    for (i++; i < s.Length; i++)
                    {
                        if (s[i] == '\'' && i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i++; }
                        else if (s[i] == '\'') break;
                        else sb.Append(s[i]);
                    }
                    i++;
                    tokens.Add(sb.ToString());
                }
                else if (c == '[')
                {
                    var end = s.IndexOf(']', i);
                    if (end < 0) throw new ArgumentException("Missing ']' in criteria: " + s);
                    tokens.Add(s.Substring(i, end - i + 1));
                    i = end + 1;
                }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '.')
                {
                    var start = i;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '.')) i++;
                    tokens.Add(s.Substring(start, i - start));
                }
                else
                {
                    var two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                    if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "==" || two == "&&" || two == "||") { tokens.Add(two); i += 2; }
                    else { tokens.Add(c.ToString()); i++; }
                }
            }
            return tokens;
        }

        private string Peek => _pos < _tokens.Count ? _tokens[_pos] : null;
        private bool Accept(string word)
        {
            if (Peek == null || !string.Equals(Peek, word, StringComparison.OrdinalIgnoreCase)) return false;
            _pos++;
            return true;
        }
        private void Expect(string word)
        {
            if (!Accept(word)) throw new ArgumentException("Expected '" + word + "' in criteria at '" + Peek + "'");
        }

        private Func<object, object> ParseOr()
        {
            var left = ParseAnd();
            while (Accept("Or") || Accept("||"))
            {
                var l = left; var r = ParseAnd();
                left = row => Truth(l(row)) || Truth(r(row));
            }
            return left;
        }

        private Func<object, object> ParseAnd()
        {
            var left = ParseNot();
            while (Accept("And") || Accept("&&"))
            {
                var l = left; var r = ParseNot();
                left = row => Truth(l(row)) && Truth(r(row));
            }
            return left;
        }

        private Func<object, object> ParseNot()
        {
            if (Accept("Not") || Accept("!"))
            {
                var inner = ParseNot();
                return row => !Truth(inner(row));
            }
            return ParseComparison();
        }

        private Func<object, object> ParseComparison()
        {
            var left = ParsePrimary();
            var op = Peek;
            if (op == null) return left;
            switch (op.ToUpperInvariant())
            {
                case "=": case "==": case "<>": case "!=": case "<": case "<=": case ">": case ">=":
                {
                    _pos++;
                    var right = ParsePrimary();
                    return row =>
                    {
                        var c = Compare(left(row), right(row));
                        switch (op)
                        {
                            case "=": case "==": return c == 0;
                            case "<>": case "!=": return c != 0;
                            case "<": return c != null && c < 0;
                            case "<=": return c != null && c <= 0;
                            case ">": return c != null && c > 0;
                            default: return c != null && c >= 0;
                        }
                    };
                }
                case "LIKE":
                {
                    _pos++;
                    var right = ParsePrimary();
                    return row => Like(left(row), right(row));
                }
                case "IS":
                {
                    _pos++;
                    var negate = Accept("Not");
                    Expect("Null");
                    return row => (left(row) == null) != negate;
                }
                case "BETWEEN":
                {
                    _pos++;
                    Expect("(");
                    var low = ParseOr(); Expect(","); var high = ParseOr(); Expect(")");
                    return row => { var v = left(row); return Compare(v, low(row)) >= 0 && Compare(v, high(row)) <= 0; };
                }
                case "NOT": case "IN":
                {
                    var save = _pos;
                    var negate = Accept("Not");
                    if (!Accept("In")) { _pos = save; return left; }
                    Expect("(");
                    var items = new List<Func<object, object>> { ParseOr() };
                    while (Accept(",")) items.Add(ParseOr());
                    Expect(")");
                    return row =>
                    {
                        var v = left(row);
                        var found = items.Exists(item => Compare(v, item(row)) == 0);
                        return found != negate;
                    };
                }
            }
            return left;
        }

        private Func<object, object> ParsePrimary()
        {
            var token = Peek ?? throw new ArgumentException("Criteria ends too early");
            _pos++;
            if (token == "(") { var inner = ParseOr(); Expect(")"); return inner; }
            if (token == "-") { var inner = ParsePrimary(); return row => -Convert.ToDouble(inner(row), CultureInfo.InvariantCulture); }
            if (token.StartsWith("'")) { var text = token.Substring(1); return row => text; }
            if (token.StartsWith("["))
            {
                var name = token.Substring(1, token.Length - 2);
                var property = _properties.Find(name, true) ?? throw new ArgumentException("Unknown property [" + name + "] in criteria");
                return row => row == null ? null : property.GetValue(row);
            }
            if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) return row => number;
            if (string.Equals(token, "True", StringComparison.OrdinalIgnoreCase)) return row => true;
            if (string.Equals(token, "False", StringComparison.OrdinalIgnoreCase)) return row => false;
            if (string.Equals(token, "Null", StringComparison.OrdinalIgnoreCase)) return row => null;
            if (Peek == "(")
            {
                _pos++;
                var args = new List<Func<object, object>>();
                if (!Accept(")"))
                {
                    args.Add(ParseOr());
                    while (Accept(",")) args.Add(ParseOr());
                    Expect(")");
                }
                return Function(token, args);
            }
            throw new ArgumentException("Unexpected '" + token + "' in criteria");
        }

        private static Func<object, object> Function(string name, List<Func<object, object>> a)
        {
            string S(object row, int i) => Convert.ToString(a[i](row), CultureInfo.InvariantCulture) ?? "";
            switch (name.ToUpperInvariant())
            {
                case "CONTAINS": return row => S(row, 0).Contains(S(row, 1));
                case "STARTSWITH": return row => S(row, 0).StartsWith(S(row, 1), StringComparison.Ordinal);
                case "ENDSWITH": return row => S(row, 0).EndsWith(S(row, 1), StringComparison.Ordinal);
                case "LEN": return row => (double)S(row, 0).Length;
                case "UPPER": return row => S(row, 0).ToUpperInvariant();
                case "LOWER": return row => S(row, 0).ToLowerInvariant();
                case "TRIM": return row => S(row, 0).Trim();
                case "ISNULLOREMPTY": return row => S(row, 0).Length == 0;
                default: throw new ArgumentException("Unknown function " + name + " in criteria");
            }
        }

        private static bool Truth(object value) => value is bool b && b;

        private static bool IsNumber(object v) => v is double || v is int || v is long || v is float || v is decimal || v is short || v is byte || v is uint || v is ulong;

        /// <summary>Null when the values can't be ordered (one is null); otherwise their order.</summary>
        private static int? Compare(object a, object b)
        {
            if (a == null || b == null) return a == null && b == null ? 0 : (int?)null;
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            if (a is bool ba && b is bool bb) return ba.CompareTo(bb);
            if (a is DateTime da && b is string sb && DateTime.TryParse(sb, CultureInfo.InvariantCulture, DateTimeStyles.None, out var db)) return da.CompareTo(db);
            if (a is Enum && IsNumber(b) || b is Enum && IsNumber(a))
                return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.CompareOrdinal(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture));
        }

        private static bool Like(object value, object pattern)
        {
            if (value == null || pattern == null) return false;
            var regex = new StringBuilder("^");
            foreach (var c in Convert.ToString(pattern, CultureInfo.InvariantCulture))
                regex.Append(c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString()));
            regex.Append('$');
            return Regex.IsMatch(Convert.ToString(value, CultureInfo.InvariantCulture), regex.ToString(), RegexOptions.Singleline);
        }
    }
}
