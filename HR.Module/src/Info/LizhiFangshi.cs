/*
 * Lookup of "离职方式" values holding only a Name. The departure summary groups departed employees by
 * this reference and copies its Oid and Name into its rows.
 */
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace HR.Module.Info
{
    [DefaultClassOptions]
    [Custom("Caption", "离职方式")]
    public class LizhiFangshi : BaseObject
    {
        public LizhiFangshi(Session session) : base(session) { }

        [Custom("Caption", "名称")]
        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }
    }
}
