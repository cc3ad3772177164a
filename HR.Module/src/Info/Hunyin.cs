/*
 * Lookup table of "婚姻状况" entries: each record is just a Name kept by XPO, and DefaultClassOptions
 * makes the list editable from the navigation.
 */
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace HR.Module.Info
{
    [DefaultClassOptions]
    [Custom("Caption", "婚姻状况")]
    public class Hunyin : BaseObject
    {
        public Hunyin(Session session) : base(session) { }

        [Custom("Caption", "名称")]
        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }
    }
}
