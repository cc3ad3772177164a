/*
 * Lookup entries captioned "职称系别", each with a single persisted Name; DefaultClassOptions exposes
 * the class in the navigation for users to maintain.
 */
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace HR.Module.Info
{
    [DefaultClassOptions]
    [Custom("Caption", "职称系别")]
    public class ZhichengXibie : BaseObject
    {
        public ZhichengXibie(Session session) : base(session) { }

        [Custom("Caption", "名称")]
        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }
    }
}
