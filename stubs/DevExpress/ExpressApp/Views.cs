// Stand-in for XAF: list and detail views over an object space.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp
{
    public abstract partial class View
    {
        object current;
        internal View(XafApplication app, string id, Type type, ObjectSpace os) { Application = app; Id = id; ObjectType = type; ObjectSpace = os; Caption = Captions.Of(type); }
        internal XafApplication Application;
        internal Frame Frame;
        public string Id { get; }
        public string Caption { get; set; }
        public Type ObjectType { get; }
        public ObjectSpace ObjectSpace { get; }
        public object Control { get; protected set; }
        public object CurrentObject
        {
            get => current;
            // Setting CurrentObject here calls only the internal OnCurrentObjectSet hook and
            // raises no CurrentObjectChanged event, unlike XAF's View.
            set { if (current != value) { current = value; OnCurrentObjectSet(); } }
        }
        public virtual IList SelectedObjects => current == null ? new ArrayList() : new ArrayList { current };
        public abstract void Refresh();
        public void CreateControls() { if (Control == null) Control = CreateControlsCore(); }
        internal abstract object CreateControlsCore();
        internal virtual void OnCurrentObjectSet() { }

        internal bool Fits(Type objectType, ViewType viewType, string viewId, Type typeOfView)
            => (objectType == null || objectType.IsAssignableFrom(ObjectType))
            && (viewType == ViewType.Any || viewType == (this is ListView ? ViewType.ListView : ViewType.DetailView))
            && (string.IsNullOrEmpty(viewId) || viewId.Split(';').Contains(Id))
            && (typeOfView == null || typeOfView.IsInstanceOfType(this));
    }

    public class CriteriaDictionary : Dictionary<string, CriteriaOperator>
    {
        internal event EventHandler Changed;
        public new CriteriaOperator this[string key]
        {
            get => TryGetValue(key, out var c) ? c : null;
            set { base[key] = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }

    public class CollectionSource
    {
        internal CollectionSource(ObjectSpace os, Type type) { ObjectSpace = os; ObjectType = type; Criteria.Changed += (s, e) => Reload(); }
        public ObjectSpace ObjectSpace { get; }
        public Type ObjectType { get; }
        public CriteriaDictionary Criteria { get; } = new CriteriaDictionary();
        public SortingCollection Sorting { get; set; }
        IList list;
        int version = -1;
        public IList List { get { if (version != ObjectSpace.Session.Version) Reload(); return list; } }
        internal event EventHandler ListChanged;

        internal void Reload()
        {
            version = ObjectSpace.Session.Version;
            CriteriaOperator c = null;
            foreach (var v in Criteria.Values) c = CriteriaOperator.And(c, v);
            var l = ObjectSpace.GetObjects(ObjectType, c).Cast<object>().ToList();
            if (Sorting != null)
                foreach (var s in Sorting.Reverse())
                {
                    var ex = CriteriaOperator.Parse(s.PropertyName);
                    Func<object, object> key = o => { var v = ex.Evaluate(o); return v is DevExpress.Persistent.BaseImpl.BaseObject b ? b.Oid : v; };
                    l = (s.Direction == DevExpress.Xpo.DB.SortingDirection.Descending ? l.OrderByDescending(key, Comparer<object>.Default) : l.OrderBy(key, Comparer<object>.Default)).ToList();
                }
            list = l;
            ListChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class ListView : View
    {
        internal ListView(XafApplication app, string id, Type type, ObjectSpace os, CriteriaOperator criteria) : base(app, id, type, os)
        {
            CollectionSource = new CollectionSource(os, type);
            if (!ReferenceEquals(criteria, null)) CollectionSource.Criteria["Model"] = criteria;
            CollectionSource.ListChanged += (s, e) => OnListChanged();
        }
        public CollectionSource CollectionSource { get; }
        public override void Refresh() => CollectionSource.Reload();
    }

    public partial class DetailView : View
    {
        internal DetailView(XafApplication app, string id, Type type, ObjectSpace os, object obj) : base(app, id, type, os) { CurrentObject = obj; }
    }
}
