/*
 * Persistent lookup record holding a single stored name and nothing else; DefaultClassOptions
 * lists the class for editing, and Name passes straight through XPO's property store with no rule
 * on empty or duplicate values.
 */
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.Persistent.BaseImpl;

namespace HR.Module.Info
{
    [DefaultClassOptions]
    [CustomAttribute("Caption", "在职状态")]
    public class ZaizhiZhuangtai : BaseObject
    {
        public ZaizhiZhuangtai(Session session)
            : base(session)
        {
        }

        [CustomAttribute("Caption", "名称")]
        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }
    }
}
