// Stand-in for DevExpress XPO: sessions, the data layer (rows in memory, optionally kept in an XML file) and metadata.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    sealed class Row
    {
        internal string Class;
        internal Dictionary<string, string> Values = new Dictionary<string, string>();
    }

    internal sealed partial class DataLayer
    {
        internal readonly Dictionary<Guid, Row> Rows = new Dictionary<Guid, Row>();
        readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        readonly string path;

        DataLayer(string path) { this.path = path; }

        /// <summary>
        /// Unlike XPO, which passes the connection string to a database provider, this layer uses
        /// only the Data Source part, as a file under the application's base folder. A string
        /// without '=' is taken whole as the file name. An empty string, or one with no Data
        /// Source, gives rows that live in memory only and are never written.
        /// </summary>
        internal static DataLayer Open(string connectionString)
        {
            var p = connectionString;
            if (string.IsNullOrWhiteSpace(p)) return new DataLayer(null);
            if (p.Contains("="))
                p = p.Split(';').Select(x => x.Split(new[] { '=' }, 2)).Where(x => x.Length == 2 && x[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase)).Select(x => x[1].Trim()).FirstOrDefault();
            if (string.IsNullOrEmpty(p)) return new DataLayer(null);
            var l = new DataLayer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, p));
            if (File.Exists(l.path))
                foreach (var r in XElement.Load(l.path).Elements("R"))
                    l.Rows[new Guid(r.Attribute("Oid").Value)] = new Row { Class = r.Attribute("C").Value, Values = r.Elements("V").ToDictionary(v => v.Attribute("N").Value, v => v.Value) };
            return l;
        }

        /// <summary>
        /// Each commit rewrites the whole file from every row, with no transaction, where XPO would
        /// send only the changed records to the database.
        /// </summary>
        internal void Write()
        {
            if (path == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var w = XmlWriter.Create(path, new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize }))
                new XElement("Rows", Rows.Select(r => new XElement("R", new XAttribute("C", r.Value.Class), new XAttribute("Oid", r.Key),
                    r.Value.Values.Select(v => new XElement("V", new XAttribute("N", v.Key), v.Value))))).Save(w);
        }

        internal Type TypeOf(string name)
        {
            if (!types.TryGetValue(name, out var t))
                types[name] = t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null);
            return t;
        }
    }

    internal static class XpoMetadata
    {
        static readonly Dictionary<Type, PropertyInfo[]> members = new Dictionary<Type, PropertyInfo[]>();
        static readonly Dictionary<(Type, string), PropertyInfo> props = new Dictionary<(Type, string), PropertyInfo>();
        static readonly Dictionary<(Type, string), CriteriaOperator> aliases = new Dictionary<(Type, string), CriteriaOperator>();

        internal static bool IsPersistent(Type t) => !t.IsDefined(typeof(NonPersistentAttribute), true);

        static bool Storable(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(TimeSpan)
                || t == typeof(Guid) || t == typeof(byte[]) || typeof(BaseObject).IsAssignableFrom(t) || typeof(Image).IsAssignableFrom(t);
        }

        internal static PropertyInfo[] PersistentMembers(Type t)
        {
            if (!members.TryGetValue(t, out var r))
                members[t] = r = t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.DeclaringType != typeof(BaseObject) && p.GetIndexParameters().Length == 0 && p.CanRead && Storable(p.PropertyType)
                        && !p.IsDefined(typeof(NonPersistentAttribute), true) && !p.IsDefined(typeof(PersistentAliasAttribute), true)
                        && (p.GetSetMethod() != null || p.IsDefined(typeof(PersistentAttribute), true)))
                    .GroupBy(p => p.Name).Select(g => g.First()).ToArray();
            return r;
        }

        internal static PropertyInfo Property(Type t, string name)
        {
            if (!props.TryGetValue((t, name), out var p))
            {
                var all = t.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                props[(t, name)] = p = all.FirstOrDefault(x => x.Name == name) ?? all.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase))
                    ?? throw new InvalidOperationException(t.Name + " has no member " + name);
            }
            return p;
        }

        internal static object Path(object obj, string path)
        {
            foreach (var part in path.Split('.'))
            {
                if (obj == null) return null;
                obj = Property(obj.GetType(), part).GetValue(obj);
            }
            return obj;
        }

        internal static CriteriaOperator Alias(Type t, string name)
        {
            if (!aliases.TryGetValue((t, name), out var c))
                aliases[(t, name)] = c = CriteriaOperator.Parse(Property(t, name).GetCustomAttribute<PersistentAliasAttribute>(true)?.AliasExpression);
            return c;
        }

        internal static PropertyInfo AssociationLink(Type owner, string collection, Type element)
        {
            var name = Property(owner, collection).GetCustomAttribute<AssociationAttribute>(true).Name;
            return element.GetProperties().First(p => p.PropertyType.IsAssignableFrom(owner) && p.GetCustomAttribute<AssociationAttribute>(true)?.Name == name);
        }

        /// <summary>
        /// Every member value is kept as text rather than in a typed column: a reference as the
        /// target's Oid, byte arrays (an image converter's output among them) as Base64, DateTime
        /// in round-trip form, and other formattable values in the invariant culture. A null result
        /// leaves the member out of the row.
        /// </summary>
        internal static string ToStore(object v, PropertyInfo m)
        {
            var conv = m.GetCustomAttribute<ValueConverterAttribute>(true)?.Converter ?? (v is Image ? new ImageValueConverter() : null);
            if (conv != null) v = conv.ToStorage(v);
            switch (v)
            {
                case null: return null;
                case BaseObject o: return o.Oid == Guid.Empty ? null : o.Oid.ToString();
                case byte[] b: return Convert.ToBase64String(b);
                case DateTime d: return d.ToString("o");
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return v.ToString();
            }
        }

        internal static object FromStore(string s, PropertyInfo m, Session session)
        {
            var t = Nullable.GetUnderlyingType(m.PropertyType) ?? m.PropertyType;
            if (s == null) return t.IsValueType && t == m.PropertyType ? Activator.CreateInstance(t) : null;
            var conv = m.GetCustomAttribute<ValueConverterAttribute>(true)?.Converter ?? (typeof(Image).IsAssignableFrom(t) ? new ImageValueConverter() : null);
            if (conv != null) return conv.FromStorage(Convert.FromBase64String(s));
            if (typeof(BaseObject).IsAssignableFrom(t)) return session.GetObjectByKey(t, new Guid(s), true);
            if (t == typeof(string)) return s;
            if (t == typeof(byte[])) return Convert.FromBase64String(s);
            if (t.IsEnum) return Enum.Parse(t, s);
            if (t == typeof(DateTime)) return DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (t == typeof(TimeSpan)) return TimeSpan.Parse(s, CultureInfo.InvariantCulture);
            if (t == typeof(Guid)) return new Guid(s);
            return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }
    }

    public partial class Session
    {
        internal readonly DataLayer Layer;
        readonly Dictionary<Guid, BaseObject> map = new Dictionary<Guid, BaseObject>();
        readonly Dictionary<BaseObject, Row> loadedFrom = new Dictionary<BaseObject, Row>();
        readonly List<BaseObject> news = new List<BaseObject>();
        readonly HashSet<BaseObject> dirty = new HashSet<BaseObject>(), deleted = new HashSet<BaseObject>();
        internal int Version;
        internal bool Materializing;

        internal Session(DataLayer layer) { Layer = layer; }

        public T FindObject<T>(CriteriaOperator criteria) => Query(typeof(T), criteria).Cast<T>().FirstOrDefault();

        public object Evaluate<T>(CriteriaOperator expression, CriteriaOperator criteria) => expression.EvaluateOver(Query(typeof(T), criteria));

        internal void Register(BaseObject o)
        {
            if (XpoMetadata.IsPersistent(o.GetType())) news.Add(o);
            Version++;
        }

        internal void Changed(BaseObject o)
        {
            if (!news.Contains(o)) dirty.Add(o);
            Version++;
        }

        public bool IsNewObject(object o) => o is BaseObject b && news.Contains(b);

        internal IEnumerable<BaseObject> Pending => news.Concat(dirty).Distinct().Where(o => !deleted.Contains(o) && XpoMetadata.IsPersistent(o.GetType()));
        internal bool IsDeleted(object o) => o is BaseObject b && deleted.Contains(b);

        /// <summary>
        /// Criteria are checked in memory rather than run in the database. Every row whose class
        /// resolves to t or a subclass is materialized and tested. Uncommitted new objects join
        /// only when withNew is set, and objects deleted in this session are dropped.
        /// </summary>
        internal List<object> Query(Type t, CriteriaOperator criteria, bool withNew = false)
        {
            var r = new List<object>();
            foreach (var kv in Layer.Rows.ToArray())
            {
                var rt = Layer.TypeOf(kv.Value.Class);
                if (rt != null && t.IsAssignableFrom(rt)) r.Add(Get(kv.Key, kv.Value, rt));
            }
            if (withNew) r.AddRange(news.Where(t.IsInstanceOfType));
            return r.Where(o => !IsDeleted(o) && (criteria == null || criteria.Fit(o))).ToList();
        }

        internal BaseObject GetObjectByKey(Type t, object key, bool withDeleted = false)
        {
            var oid = key is Guid g ? g : new Guid(key.ToString());
            if (!Layer.Rows.TryGetValue(oid, out var row)) return null;
            var rt = Layer.TypeOf(row.Class);
            var o = rt != null && t.IsAssignableFrom(rt) ? Get(oid, row, rt) : null;
            return withDeleted || !IsDeleted(o) ? o : null;
        }

        BaseObject Get(Guid oid, Row row, Type t)
        {
            if (map.TryGetValue(oid, out var o))
            {
                if (loadedFrom[o] != row && !dirty.Contains(o)) Load(o, row);
                return o;
            }
            Materializing = true;
            try { o = (BaseObject)Activator.CreateInstance(t, this); }
            finally { Materializing = false; }
            o.Oid = oid;
            map[oid] = o;
            Load(o, row);
            return o;
        }

        void Load(BaseObject o, Row row)
        {
            loadedFrom[o] = row;
            o.IsLoading = true;
            try
            {
                foreach (var m in XpoMetadata.PersistentMembers(o.GetType()))
                    if (m.GetSetMethod() != null)
                        m.SetValue(o, XpoMetadata.FromStore(row.Values.TryGetValue(m.Name, out var s) ? s : null, m, this));
            }
            finally { o.IsLoading = false; }
        }

        /// <summary>
        /// At commit, deleted objects lose their rows outright, while XAF's BaseObject, through
        /// XPO's deferred deletion, would keep them in storage marked as deleted.
        /// </summary>
        internal void Delete(BaseObject o)
        {
            if (deleted.Contains(o)) return;
            o.DoDeleting();
            deleted.Add(o);
            Version++;
            foreach (var p in o.GetType().GetProperties().Where(p => p.IsDefined(typeof(AggregatedAttribute), true)))
                if (p.GetValue(o) is IEnumerable items && !(items is string)) foreach (var c in items.OfType<BaseObject>().ToList()) Delete(c);
                else if (p.GetValue(o) is BaseObject c) Delete(c);
        }

        internal void CommitChanges()
        {
            var saved = new List<BaseObject>();
            for (; ; )
            {
                var todo = Pending.Where(o => !saved.Contains(o)).ToList();
                if (todo.Count == 0) break;
                foreach (var o in todo) { saved.Add(o); o.DoSaving(); }
            }
            foreach (var o in deleted.Where(o => o.Oid != Guid.Empty))
            {
                Layer.Rows.Remove(o.Oid);
                map.Remove(o.Oid);
                loadedFrom.Remove(o);
            }
            foreach (var o in saved.Where(o => o.Oid == Guid.Empty)) o.Oid = Guid.NewGuid();
            foreach (var o in saved)
            {
                var row = new Row { Class = o.GetType().FullName };
                foreach (var m in XpoMetadata.PersistentMembers(o.GetType()))
                {
                    var s = XpoMetadata.ToStore(m.GetValue(o), m);
                    if (s != null) row.Values[m.Name] = s;
                }
                map[o.Oid] = o;
                Layer.Rows[o.Oid] = loadedFrom[o] = row;
            }
            foreach (var o in saved) o.DoSaved();
            news.Clear();
            dirty.Clear();
            deleted.Clear();
            Layer.Write();
            Version++;
        }

        internal void Refresh()
        {
            news.Clear();
            dirty.Clear();
            deleted.Clear();
            foreach (var kv in map.ToList())
                if (Layer.Rows.TryGetValue(kv.Key, out var row)) Load(kv.Value, row);
                else { map.Remove(kv.Key); loadedFrom.Remove(kv.Value); }
            Version++;
        }
    }
}
