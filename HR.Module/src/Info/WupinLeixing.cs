/*
 * Persistent lookup record holding one Name string, read and written through XPO's tracked
 * property values. DefaultClassOptions gives it an entry in the application's navigation and the
 * default views.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;

namespace HR.Module.Info
{
    /// <summary>
    /// 物品类型
    /// </summary>
    [Custom("Caption", "物品类型")]
    [DefaultClassOptions]
    public class WupinLeixing : BaseObject
    {

        public WupinLeixing(Session session)
            : base(session)
        {
        }

        [Custom("Caption", "名称")]
        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }
    }
}
