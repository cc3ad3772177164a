/*
 * Defines a persistent lookup record with a single Name string, kept in XPO's property store and
 * shown in the XAF UI under the captions given in its attributes.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;

namespace HR.Module.Info
{
    [DefaultClassOptions]
    [Custom("Caption", "合同类型")]
    public class XieYiLeixin : BaseObject
    {
        public XieYiLeixin(Session session)
            : base(session)
        {
        }
        [Custom("Caption", "名称")]
        public string Name
        {
            get
            {
                return GetPropertyValue<string>("Name");
            }
            set
            {
                SetPropertyValue<string>("Name", value);
            }
        }
    }
}
