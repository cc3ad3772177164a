/*
 * A named shift record that owns a list of Banduan rows. Mingcheng is the DefaultProperty, so it
 * is the text shown for a Banci in lookups.
 */
using System.ComponentModel;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace HR.Module.Kaoqin
{
    [DefaultClassOptions]
    [NavigationItem("考勤管理")]
    [DefaultProperty("Mingcheng")]
    [Custom("Caption", "班次")]
    public class Banci : BaseObject
    {
        public Banci(Session session) : base(session) { }

        [Custom("Caption", "班次名称")]
        public string Mingcheng
        {
            get { return GetPropertyValue<string>("Mingcheng"); }
            set { SetPropertyValue<string>("Mingcheng", value); }
        }

        /// <summary>
        /// Aggregated makes the Banduan rows part of the Banci, so they are deleted with it. XPO
        /// pairs the two ends by this association name.
        /// </summary>
        [Custom("Caption", "班段")]
        [Association("FK_Banci_BanduanMX"), Aggregated]
        public XPCollection<Banduan> BanduanMX
        {
            get { return GetCollection<Banduan>("BanduanMX"); }
        }
    }
}
