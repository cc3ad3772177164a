/*
 * A persisted lookup record that holds one name for a family or member relationship; it is edited
 * through the default views.
 */
using DevExpress.Persistent.Base;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.BaseImpl;

namespace HR.Module.Melviria
{
    /// <summary>
    /// 成员关系
    /// </summary>
    [CustomAttribute("Caption", "成员关系")]
    [DefaultClassOptions]
    public class ChengyuanGuanxi : BaseObject
    {
        public ChengyuanGuanxi(Session session) : base(session) { }

        [CustomAttribute("Caption", "名称")]
        public string Name
        {
            // No uniqueness or required check, so empty and repeated names can be saved.
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }
    }
}
