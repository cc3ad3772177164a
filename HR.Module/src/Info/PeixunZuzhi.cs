/*
 * A persisted lookup record that holds only a name for a training organizer; it is listed through
 * the default class views.
 */
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace HR.Module.Info
{
    [CustomAttribute("Caption", "培训组织单位")]
    [DefaultClassOptions]
    public class PeixunZuzhi : BaseObject
    {
        public PeixunZuzhi(Session session) : base(session) { }

        [CustomAttribute("Caption", "名称")]
        public string Name
        {
            // Nothing enforces uniqueness or non-empty values, so duplicate or null names are
            // allowed.
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }
    }
}
