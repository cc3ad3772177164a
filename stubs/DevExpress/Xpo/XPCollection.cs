// Stand-in for DevExpress XPO: XPCollection<T>, a query result or the many side of an association.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.BaseImpl;

namespace DevExpress.Xpo
{
    public enum PersistentCriteriaEvaluationBehavior { InTransaction }

    public partial class XPCollection<T> : IBindingList, IList<T>
    {
        readonly Session session;
        readonly CriteriaOperator criteria;
        readonly object owner;
        readonly PropertyInfo link;
        readonly bool inTransaction;
        List<T> list;
        int version = -1;
        SortingCollection sorting;

        public XPCollection(Session session) : this(session, null) { }

        public XPCollection(Session session, CriteriaOperator criteria, params SortProperty[] sortProperties)
        {
            this.session = session;
            this.criteria = criteria;
            if (sortProperties.Length > 0) Sorting = new SortingCollection(sortProperties);
        }

        // InTransaction: the session's new objects that fit the criteria are taken too.
        public XPCollection(PersistentCriteriaEvaluationBehavior behavior, Session session, CriteriaOperator criteria) : this(session, criteria)
        {
            inTransaction = behavior == PersistentCriteriaEvaluationBehavior.InTransaction;
        }

        internal XPCollection(Session session, BaseObject owner, string name) : this(session)
        {
            this.owner = owner;
            link = XpoMetadata.AssociationLink(owner.GetType(), name, typeof(T));
        }

        public bool LoadingEnabled { get; set; } = true;

        public SortingCollection Sorting
        {
            get => sorting ?? (Sorting = new SortingCollection());
            set { sorting = value; value.Changed = Resort; Resort(); }
        }

        void Resort()
        {
            if (link != null) version = -1;
            else if (list != null) list = sorting.Sort(list).ToList();
        }

        List<T> Sorted(IEnumerable<object> src) => (sorting == null ? src.Cast<T>() : sorting.Sort(src.Cast<T>())).ToList();

        List<T> Items
        {
            get
            {
                if (link != null)
                {
                    if (version != session.Version)
                    {
                        version = session.Version;
                        // An association collection is rebuilt here by scanning every stored and
                        // new object of T for a reference to the owner, each time the session's
                        // Version has moved, rather than being loaded once as in XPO.
                        list = Sorted(session.Query(typeof(T), null, true).Where(o => link.GetValue(o) == owner));
                    }
                }
                else
                {
                    if (list == null) list = Sorted(LoadingEnabled ? session.Query(typeof(T), criteria, inTransaction) : new List<object>());
                    list.RemoveAll(o => session.IsDeleted(o));
                }
                return list;
            }
        }

        public int Count => Items.Count;
        public T this[int index] { get => Items[index]; set => throw new NotSupportedException(); }

        public void Add(T item)
        {
            if (link != null) link.SetValue(item, owner);
            else if (!Items.Contains(item)) { list.Add(item); if (sorting != null) Resort(); }
            ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        public bool Remove(T item)
        {
            if (!Items.Contains(item)) return false;
            if (link != null) link.SetValue(item, null); else list.Remove(item);
            ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
            return true;
        }

        public IEnumerator<T> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public int IndexOf(T item) => Items.IndexOf(item);
        public bool Contains(T item) => Items.Contains(item);
        public void CopyTo(T[] array, int index) => Items.CopyTo(array, index);
        public void Clear() { foreach (var x in Items.ToList()) Remove(x); }
        public void RemoveAt(int index) => Remove(Items[index]);
        void IList<T>.Insert(int index, T item) => Add(item);
        bool ICollection<T>.IsReadOnly => false;

        object IList.this[int index] { get => Items[index]; set => throw new NotSupportedException(); }
        int IList.Add(object value) { Add((T)value); return IndexOf((T)value); }
        bool IList.Contains(object value) => value is T t && Contains(t);
        int IList.IndexOf(object value) => value is T t ? IndexOf(t) : -1;
        void IList.Insert(int index, object value) => Add((T)value);
        void IList.Remove(object value) { if (value is T t) Remove(t); }
        bool IList.IsReadOnly => false;
        bool IList.IsFixedSize => false;
        void ICollection.CopyTo(Array array, int index) => ((ICollection)Items).CopyTo(array, index);
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this;

        public event ListChangedEventHandler ListChanged;
        /// <summary>
        /// AllowNew is fixed at false and AddNew throws here, whereas an XPO collection lets
        /// AllowNew be switched on and creates the new object in AddNew.
        /// </summary>
        bool IBindingList.AllowNew => false;
        bool IBindingList.AllowEdit => true;
        bool IBindingList.AllowRemove => true;
        bool IBindingList.SupportsChangeNotification => true;
        bool IBindingList.SupportsSearching => false;
        bool IBindingList.SupportsSorting => false;
        bool IBindingList.IsSorted => false;
        PropertyDescriptor IBindingList.SortProperty => null;
        ListSortDirection IBindingList.SortDirection => ListSortDirection.Ascending;
        object IBindingList.AddNew() => throw new NotSupportedException();
        void IBindingList.AddIndex(PropertyDescriptor property) { }
        void IBindingList.RemoveIndex(PropertyDescriptor property) { }
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) => throw new NotSupportedException();
        void IBindingList.RemoveSort() { }
        int IBindingList.Find(PropertyDescriptor property, object key) => -1;
    }
}
