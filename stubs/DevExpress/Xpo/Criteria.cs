// Stand-in for DevExpress criteria: CriteriaOperator (parser and evaluator over objects), sorting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace DevExpress.Data.Filtering
{
    public abstract partial class CriteriaOperator
    {
        public static CriteriaOperator Parse(string text, params object[] values) =>
            string.IsNullOrWhiteSpace(text) ? null : new Parser(text, values ?? new object[] { null }).Run();

        public static CriteriaOperator And(CriteriaOperator a, CriteriaOperator b) => a == null ? b : b == null ? a : new Node("AND", null, a, b);

        internal abstract object Evaluate(object obj);
        internal bool Fit(object obj) => Evaluate(obj) is bool b && b;
        internal virtual object EvaluateOver(IEnumerable<object> objs) => Evaluate(objs.FirstOrDefault());
    }

    sealed class Node : CriteriaOperator
    {
        readonly string op;
        readonly object val;
        readonly Node[] args;
        internal Node(string op, object val, params CriteriaOperator[] args) { this.op = op; this.val = val; this.args = args.Cast<Node>().ToArray(); }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static bool True(object v) => v is bool b && b;
        static object Normalize(object v) => v is DateTime d && d == DateTime.MinValue ? null : v is Enum ? Convert.ToInt64(v) : v;
        static string Text(object v) => Convert.ToString(v, Inv) ?? "";
        static bool Num(object v) => v != null && Type.GetTypeCode(v.GetType()) >= TypeCode.SByte && Type.GetTypeCode(v.GetType()) <= TypeCode.Decimal;
        static Guid ToGuid(object v) => v is Guid g ? g : Guid.TryParse(Text(v), out g) ? g : Guid.Empty;
        static object Key(object v) => v is BaseObject o && o.Oid != Guid.Empty ? o.Oid : v;

        internal static int Cmp(object a, object b)
        {
            a = Key(Normalize(a)); b = Key(Normalize(b));
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is BaseObject || b is BaseObject) return ReferenceEquals(a, b) ? 0 : a.GetHashCode().CompareTo(b.GetHashCode()) | 1;
            if (a is Guid || b is Guid) return ToGuid(a).CompareTo(ToGuid(b));
            if (a is string || b is string) return string.CompareOrdinal(Text(a), Text(b));
            if (Num(a) && Num(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            return System.Collections.Comparer.Default.Compare(a, b);
        }

        internal static readonly IComparer<object> Comparer = Comparer<object>.Create(Cmp);

        internal override object Evaluate(object obj)
        {
            object A(int i) => args[i].Evaluate(obj);
            switch (op)
            {
                case "const": return val;
                case "prop": return XpoMetadata.Path(obj, (string)val);
                case "AND": return True(A(0)) && True(A(1));
                case "OR": return True(A(0)) || True(A(1));
                case "NOT": return !True(A(0));
                case "ISNULL": return Normalize(A(0)) == null;
                case "IN": { var x = A(0); return args.Skip(1).Any(a => Eq(x, a.Evaluate(obj))); }
                case "LIKE":
                    {
                        var s = A(0); var p = A(1);
                        return s != null && p != null && Regex.IsMatch(Text(s), "^" + Regex.Escape(Text(p)).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    }
                case "=": return Eq(A(0), A(1));
                case "!=": return !Eq(A(0), A(1));
                case "<": case ">": case "<=": case ">=":
                    {
                        object a = A(0), b = A(1);
                        if (Normalize(a) == null || Normalize(b) == null) return false;
                        int c = Cmp(a, b);
                        return op == "<" ? c < 0 : op == ">" ? c > 0 : op == "<=" ? c <= 0 : c >= 0;
                    }
                case "+": case "-":
                    {
                        object a = A(0), b = A(1);
                        if (op == "+" && (a is string || b is string)) return Text(a) + Text(b);
                        if (a == null || b == null) return null;
                        return op == "+" ? Convert.ToDecimal(a) + Convert.ToDecimal(b) : Convert.ToDecimal(a) - Convert.ToDecimal(b);
                    }
                case "neg": return -Convert.ToDecimal(A(0));
                case "fn":
                    switch (((string)val).ToLowerInvariant())
                    {
                        case "isnull": return args.Length == 1 ? Normalize(A(0)) == null : Normalize(A(0)) ?? A(1);
                        case "today": return DateTime.Today;
                        case "now": return DateTime.Now;
                        case "getdate": return Normalize(A(0)) is DateTime d ? d.Date : (object)null;
                    }
                    // Only IsNull, Today, Now and GetDate are evaluated here, and any other
                    // function name throws NotSupportedException, whereas the DevExpress criteria
                    // language also has string, math and other date functions.
                    throw new NotSupportedException("Function " + val);
                case "agg": return EvaluateOver(((IEnumerable)A(0) ?? new object[0]).Cast<object>());
            }
            throw new NotSupportedException(op);
        }

        static bool Eq(object a, object b)
        {
            a = Normalize(a); b = Normalize(b);
            return a == null || b == null ? a == null && b == null : Cmp(a, b) == 0;
        }

        internal override object EvaluateOver(IEnumerable<object> objs)
        {
            if (op != "agg") return base.EvaluateOver(objs);
            var f = ((string)val).ToLowerInvariant();
            if (f == "count") return objs.Count();
            if (f == "exists") return objs.Any();
            var vs = objs.Select(o => args[1].Evaluate(o)).Where(v => Normalize(v) != null).ToList();
            switch (f)
            {
                case "max": return vs.Count == 0 ? null : vs.OrderBy(v => v, Comparer).Last();
                case "min": return vs.Count == 0 ? null : vs.OrderBy(v => v, Comparer).First();
                case "sum": return vs.Sum(v => Convert.ToDecimal(v));
                case "avg": return vs.Count == 0 ? null : (object)vs.Average(v => Convert.ToDecimal(v));
            }
            throw new NotSupportedException("Aggregate " + val);
        }
    }

    sealed class Parser
    {
        readonly List<(char k, object v)> toks = new List<(char, object)>();
        readonly object[] values;
        int pos, param;

        internal Parser(string text, object[] values)
        {
            this.values = values;
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                int st = i;
                if (c == '\'')
                {
                    var sb = new System.Text.StringBuilder();
                    for (i++; ; i++)
                    {
                        if (i >= text.Length) throw Err(text);
                        if (text[i] == '\'') { if (i + 1 < text.Length && text[i + 1] == '\'') { sb.Append('\''); i++; } else break; }
                        else sb.Append(text[i]);
                    }
                    i++;
                    toks.Add(('v', sb.ToString()));
                }
                else if (c == '#')
                {
                    i = text.IndexOf('#', i + 1) + 1;
                    if (i == 0) throw Err(text);
                    var s = text.Substring(st + 1, i - st - 2);
                    toks.Add(('v', TimeSpan.TryParse(s, CultureInfo.InvariantCulture, out var ts) && !s.Contains("-") && !s.Contains("/") ? ts : (object)DateTime.Parse(s, CultureInfo.InvariantCulture)));
                }
                else if (char.IsDigit(c))
                {
                    while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.')) i++;
                    var s = text.Substring(st, i - st);
                    // A literal with a dot becomes decimal and one without becomes int. DevExpress
                    // instead reads an unsuffixed fractional literal such as 1.5 as double and
                    // accepts type suffixes such as 1.5m. Here a suffix letter is read as a
                    // separate identifier, and parsing then fails with FormatException.
                    toks.Add(('v', s.Contains(".") ? decimal.Parse(s, CultureInfo.InvariantCulture) : (object)int.Parse(s)));
                }
                else if (c == '[')
                {
                    i = text.IndexOf(']', i) + 1;
                    if (i == 0) throw Err(text);
                    toks.Add(i == st + 2 ? ('s', "[]") : ('p', text.Substring(st + 1, i - st - 2)));
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.')) i++;
                    toks.Add(('i', text.Substring(st, i - st)));
                }
                else
                {
                    var two = i + 1 < text.Length ? text.Substring(i, 2) : "";
                    var sym = new[] { "&&", "||", "==", "!=", "<>", "<=", ">=" }.Contains(two) ? two : c.ToString();
                    // Only these symbols are recognized, so operators such as *, / and %, which
                    // the DevExpress criteria language accepts, throw FormatException while the
                    // text is being split into tokens.
                    if ("&&||==!=<><=>=<>=!(),+-?.".IndexOf(sym, StringComparison.Ordinal) < 0) throw Err(text);
                    i += sym.Length;
                    toks.Add(('s', sym));
                }
            }
        }

        static Exception Err(string text) => new FormatException("Bad criteria: " + text);

        internal CriteriaOperator Run()
        {
            var r = Or();
            if (pos < toks.Count) throw new FormatException("Unexpected " + toks[pos].v);
            return r;
        }

        bool Is(string s) => pos < toks.Count && toks[pos].k != 'v' && toks[pos].k != 'p' && string.Equals((string)toks[pos].v, s, StringComparison.OrdinalIgnoreCase);
        bool Eat(string s) { if (!Is(s)) return false; pos++; return true; }
        void Need(string s) { if (!Eat(s)) throw new FormatException("Expected " + s); }

        Node Or() { var a = And(); while (Eat("OR") || Eat("||")) a = new Node("OR", null, a, And()); return a; }
        Node And() { var a = Not(); while (Eat("AND") || Eat("&&")) a = new Node("AND", null, a, Not()); return a; }
        Node Not() => Eat("NOT") || Eat("!") ? new Node("NOT", null, Not()) : Cmp();

        Node Cmp()
        {
            var a = Add();
            foreach (var o in new[] { "=", "==", "!=", "<>", "<=", ">=", "<", ">" })
                if (Eat(o)) return new Node(o == "==" ? "=" : o == "<>" ? "!=" : o, null, a, Add());
            if (Eat("LIKE")) return new Node("LIKE", null, a, Add());
            if (Eat("IS")) { bool not = Eat("NOT"); Need("NULL"); var n = new Node("ISNULL", null, a); return not ? new Node("NOT", null, n) : n; }
            bool neg = Is("NOT") && pos + 1 < toks.Count && string.Equals(toks[pos + 1].v as string, "IN", StringComparison.OrdinalIgnoreCase) && Eat("NOT");
            if (Eat("IN"))
            {
                var l = new List<CriteriaOperator> { a };
                Need("(");
                if (!Eat(")")) { do l.Add(Add()); while (Eat(",")); Need(")"); }
                var n = new Node("IN", null, l.ToArray());
                return neg ? new Node("NOT", null, n) : n;
            }
            return a;
        }

        Node Add()
        {
            var a = Unary();
            for (; ; )
            {
                if (Eat("+")) a = new Node("+", null, a, Unary());
                else if (Eat("-")) a = new Node("-", null, a, Unary());
                else return a;
            }
        }

        Node Unary() => Eat("-") ? new Node("neg", null, Unary()) : Primary();

        Node Primary()
        {
            if (pos >= toks.Count) throw new FormatException("Unexpected end");
            var (k, v) = toks[pos++];
            if (k == 'v') return new Node("const", v);
            if (k == 'p') return Coll(new Node("prop", v));
            if ((string)v == "?") return new Node("const", param < values.Length ? values[param++] : throw new FormatException("Missing parameter"));
            if ((string)v == "(") { var r = Or(); Need(")"); return r; }
            if (k != 'i') throw new FormatException("Unexpected " + v);
            var name = (string)v;
            switch (name.ToUpperInvariant())
            {
                case "TRUE": return new Node("const", true);
                case "FALSE": return new Node("const", false);
                case "NULL": return new Node("const", null);
            }
            if (Eat("("))
            {
                var l = new List<CriteriaOperator>();
                if (!Eat(")")) { do l.Add(Or()); while (Eat(",")); Need(")"); }
                if (IsAgg(name)) { l.Insert(0, null); return new Node("agg", name, l.Count == 1 ? new CriteriaOperator[] { null, null } : l.ToArray()); }
                return new Node("fn", name, l.ToArray());
            }
            return Coll(new Node("prop", name));
        }

        static bool IsAgg(string n) => new[] { "count", "max", "min", "sum", "avg", "exists" }.Contains(n.ToLowerInvariant());

        Node Coll(Node prop)
        {
            // Only the empty-bracket form [Collection][].Aggregate(...) is handled. DevExpress
            // also accepts a condition in the second brackets, as in [Orders][Amount >
            // 10].Count(). Here that condition is read as a second property token that nothing
            // consumes, so Run throws FormatException.
            if (!Eat("[]")) return prop;
            Need(".");
            var f = (string)toks[pos++].v;
            Need("(");
            Node arg = Eat(")") ? null : Or();
            if (arg != null) Need(")");
            return new Node("agg", f, prop, arg);
        }
    }
}

namespace DevExpress.Xpo
{
    public partial class SortProperty
    {
        public SortProperty() { }
        public SortProperty(string propertyName, SortingDirection direction) { PropertyName = propertyName; Direction = direction; }
        public string PropertyName { get; set; }
        public SortingDirection Direction { get; set; }
    }

    public partial class SortingCollection : IEnumerable<SortProperty>
    {
        readonly List<SortProperty> items = new List<SortProperty>();
        internal Action Changed;
        public SortingCollection(params SortProperty[] sortProperties) { items.AddRange(sortProperties); }
        public void Add(SortProperty sortProperty) { items.Add(sortProperty); Changed?.Invoke(); }
        public void Add(SortingCollection sortProperties) { items.AddRange(sortProperties.items); Changed?.Invoke(); }
        public IEnumerator<SortProperty> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();

        internal IEnumerable<T> Sort<T>(IEnumerable<T> src)
        {
            IOrderedEnumerable<T> r = null;
            foreach (var p in items)
            {
                var name = p.PropertyName;
                Func<T, object> key = x => XpoMetadata.Path(x, name);
                r = p.Direction == SortingDirection.Ascending
                    ? (r == null ? src.OrderBy(key, Data.Filtering.Node.Comparer) : r.ThenBy(key, Data.Filtering.Node.Comparer))
                    : (r == null ? src.OrderByDescending(key, Data.Filtering.Node.Comparer) : r.ThenByDescending(key, Data.Filtering.Node.Comparer));
            }
            return r ?? src;
        }
    }
}
