// Stand-in for DevExpress.Persistent.BaseImpl: BaseObject (a persistent object keyed by a Guid), FileData and User.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Xpo;

namespace DevExpress.Persistent.BaseImpl
{
    public partial class BaseObject : INotifyPropertyChanged
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly Dictionary<string, object> collections = new Dictionary<string, object>();

        public BaseObject(Session session)
        {
            Session = session;
            if (session == null || session.Materializing) return;
            session.Register(this);
            AfterConstruction();
        }

        [Browsable(false)] public Guid Oid { get; internal set; }
        [Browsable(false)] public Session Session { get; }
        [Browsable(false)] public bool IsLoading { get; internal set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void AfterConstruction() { }
        protected virtual void OnSaving() { }
        protected virtual void OnSaved() { }
        protected virtual void OnDeleting() { }
        internal void DoSaving() => OnSaving();
        internal void DoSaved() => OnSaved();
        internal void DoDeleting() => OnDeleting();

        protected T GetPropertyValue<T>(string propertyName) =>
            values.TryGetValue(propertyName, out var v) && v != null ? (v is T t ? t : (T)Convert.ChangeType(v, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T))) : default(T);

        protected bool SetPropertyValue<T>(string propertyName, T newValue)
        {
            values.TryGetValue(propertyName, out var old);
            values[propertyName] = newValue;
            if (Equals(old, newValue)) return false;
            OnChanged(propertyName);
            return true;
        }

        protected void OnChanged(string propertyName)
        {
            if (IsLoading) return;
            Session?.Changed(this);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected XPCollection<T> GetCollection<T>(string propertyName)
        {
            if (!collections.TryGetValue(propertyName, out var c)) collections[propertyName] = c = new XPCollection<T>(Session, this, propertyName);
            return (XPCollection<T>)c;
        }

        protected object EvaluateAlias(string propertyName) => XpoMetadata.Alias(GetType(), propertyName)?.Evaluate(this);

        public void Save() => Session.Changed(this);
        public void Delete() => Session.Delete(this);
    }

    /// <summary>
    /// Only the file name and raw bytes are kept here, while XAF's FileData also implements
    /// IFileData, with Size, LoadFromStream, SaveToStream and Clear.
    /// </summary>
    public class FileData : BaseObject
    {
        public FileData(Session session) : base(session) { }
        public string FileName { get => GetPropertyValue<string>("FileName"); set => SetPropertyValue("FileName", value); }
        public byte[] Content { get => GetPropertyValue<byte[]>("Content"); set => SetPropertyValue("Content", value); }
    }

    public class User : BaseObject
    {
        public User(Session session) : base(session) { }
    }
}
