// Stand-in for DevExpress XAF: ObjectSpace, one unit of work over the shared data layer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp
{
    public partial class ObjectSpace
    {
        internal ObjectSpace(DataLayer layer) { Session = new Session(layer); }

        public Session Session { get; }

        public T CreateObject<T>() => (T)CreateObject(typeof(T));
        internal object CreateObject(Type type) => Activator.CreateInstance(type, Session);

        public T FindObject<T>(CriteriaOperator criteria) => Session.FindObject<T>(criteria);
        public IList<T> GetObjects<T>(CriteriaOperator criteria) => new XPCollection<T>(Session, criteria);
        internal IList GetObjects(Type type, CriteriaOperator criteria) => (IList)Activator.CreateInstance(typeof(XPCollection<>).MakeGenericType(type), Session, criteria, new SortProperty[0]);
        public int GetObjectsCount(Type objectType, CriteriaOperator criteria) => Session.Query(objectType, criteria).Count;

        public T GetObjectByKey<T>(object key) => key == null ? default(T) : (T)(object)Session.GetObjectByKey(typeof(T), key);

        public T GetObject<T>(T obj)
        {
            var o = obj as BaseObject;
            if (o == null || o.Session == Session) return obj;
            return o.Oid == Guid.Empty ? default(T) : (T)(object)Session.GetObjectByKey(o.GetType(), o.Oid);
        }

        public void Delete(object obj)
        {
            if (obj is BaseObject o) Session.Delete(o);
            else foreach (var x in ((IEnumerable)obj).OfType<BaseObject>().ToList()) Session.Delete(x);
        }

        public void CommitChanges() => Session.CommitChanges();
        public void Refresh() => Session.Refresh();
        /// <summary>
        /// Rollback does exactly what Refresh does here and is internal, whereas in XAF Rollback is
        /// a public member of the object space.
        /// </summary>
        internal void Rollback() => Session.Refresh();
    }
}
