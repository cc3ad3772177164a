/*
 * Holds the Yuangong and the DiaobanTiaoxiuItem rows in ItemMX; the Aggregated association deletes
 * those rows along with the parent. Yuangong is the DefaultProperty, so lookups show the employee.
 */
using System.ComponentModel;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Renshi;

namespace HR.Module.Kaoqin
{
    [DefaultClassOptions]
    [DefaultProperty("Yuangong")]
    [NavigationItem("考勤管理")]
    [Custom("Caption", "调班调休")]
    public class DiaobanTiaoxiu : BaseObject
    {
        public DiaobanTiaoxiu(Session session) : base(session) { }

        [Custom("Caption", "员工姓名")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [Custom("Caption", "调班调休项目")]
        [Association("FK_DiaobanTiaoxiu_ItemMX"), Aggregated]
        public XPCollection<DiaobanTiaoxiuItem> ItemMX
        {
            get { return GetCollection<DiaobanTiaoxiuItem>("ItemMX"); }
        }
    }
}
