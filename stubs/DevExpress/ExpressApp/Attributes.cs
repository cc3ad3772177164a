// Stand-in for XAF: the attributes and small types that business classes declare.
using System;
using System.ComponentModel;

namespace DevExpress.Persistent.Base
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class DefaultClassOptionsAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class NavigationItemAttribute : Attribute
    {
        public NavigationItemAttribute(string group) { GroupName = group; }
        public NavigationItemAttribute(bool visible) { Visible = visible; }
        public string GroupName { get; }
        public bool Visible { get; } = true;
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class CreatableItemAttribute : Attribute
    {
        public CreatableItemAttribute(bool isCreatableItem) { IsCreatableItem = isCreatableItem; }
        public bool IsCreatableItem { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ImmediatePostDataAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class VisibleInListViewAttribute : Attribute
    {
        public VisibleInListViewAttribute(bool visible) { Visible = visible; }
        public bool Visible { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DataSourcePropertyAttribute : Attribute
    {
        public DataSourcePropertyAttribute(string dataSourceProperty) { DataSourceProperty = dataSourceProperty; }
        public string DataSourceProperty { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DataSourceCriteriaAttribute : Attribute
    {
        public DataSourceCriteriaAttribute(string criteria) { DataSourceCriteria = criteria; }
        public string DataSourceCriteria { get; }
    }
}

namespace DevExpress.Persistent.Base.General
{
    public interface ITreeNode
    {
        string Name { get; }
        ITreeNode Parent { get; }
        IBindingList Children { get; }
    }

    public interface IHCategory : ITreeNode
    {
        new ITreeNode Parent { get; set; }
    }
}

namespace DevExpress.ExpressApp
{
    public enum ViewType { Any, DetailView, ListView }
    public enum WindowType { Any, Main }
    public enum ExceptionId { CircularReferencingObjectAssigned }

    public class UserFriendlyException : Exception
    {
        public UserFriendlyException(Exception ex) : base(ex.Message, ex) { }
        public UserFriendlyException(ExceptionId id) : base(id == ExceptionId.CircularReferencingObjectAssigned ? "不能指定循环引用的对象。" : id.ToString()) { }
    }
}

namespace DevExpress.ExpressApp.Editors
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PropertyEditorAttribute : Attribute
    {
        public PropertyEditorAttribute(Type propertyType, bool isDefaultEditor) { PropertyType = propertyType; IsDefaultEditor = isDefaultEditor; }
        public Type PropertyType { get; }
        public bool IsDefaultEditor { get; }
    }
}

namespace DevExpress.ExpressApp.ConditionalEditorState
{
    public enum EditorState { Default, Disabled, Hidden }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class EditorStateRuleAttribute : Attribute
    {
        public EditorStateRuleAttribute(string id, string properties, EditorState editorState, string criteria, ViewType viewType)
        { Id = id; Properties = properties; EditorState = editorState; Criteria = criteria; ViewType = viewType; }
        public EditorStateRuleAttribute(string id, string properties, EditorState editorState, string criteria, ViewType viewType, string message)
            : this(id, properties, editorState, criteria, viewType) { Message = message; }
        public string Id { get; }
        public string Properties { get; }
        public EditorState EditorState { get; }
        public string Criteria { get; }
        public ViewType ViewType { get; }
        public string Message { get; }
    }
}
