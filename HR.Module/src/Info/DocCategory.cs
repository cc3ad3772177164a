/*
 * Defines a persistent document category whose deletion is refused whenever its hidden SystemCode
 * holds a value, while categories with an empty code can be deleted.
 */
using System;
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DevExpress.ExpressApp;

namespace HR.Module.Info
{
    [DefaultClassOptions]
    [Custom("Caption", "文档类型")]
    public class DocCategory : BaseObject
    {
        private string _Name;

        public DocCategory(Session session)
            : base(session)
        { }

        protected override void OnDeleting()
        {
            // Null and empty both count as no code; throwing here aborts the delete, and the
            // UserFriendlyException carries Name in its message to the user.
            if (!String.IsNullOrEmpty(SystemCode))
            {
                throw new UserFriendlyException(new Exception(Name + "是系统定义类型，不允许删除"));
            }

            base.OnDeleting();
        }

        [Custom("Caption", "文档类型名称")]
        public string Name
        {
            get
            {
                return _Name;
            }
            // Unlike SystemCode, Name keeps its value in the _Name field, so it calls OnChanged
            // itself for XPO to see the change.
            set
            {
                _Name = value;
                OnChanged("Name");
            }
        }

        [Browsable(false)]
        public string SystemCode
        {
            get { return GetPropertyValue<string>("SystemCode"); }
            set { SetPropertyValue<string>("SystemCode", value); }
        }
    }
}
