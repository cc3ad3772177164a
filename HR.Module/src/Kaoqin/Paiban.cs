/*
 * Assigns one Yuangong a schedule for one working day. Gongzuori gives the date, and the
 * PaibanBanduan rows in BanduanMX are owned through the Aggregated association and deleted with
 * the Paiban.
 */
using System;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Renshi;

namespace HR.Module.Kaoqin
{
    [DefaultClassOptions]
    [NavigationItem("考勤管理")]
    [Custom("Caption", "排班")]
    public class Paiban : BaseObject
    {
        public Paiban(Session session) : base(session) { }

        [Custom("Caption", "员工姓名")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        /// <summary>
        /// This is a full DateTime; nothing here trims a time part off it.
        /// </summary>
        [Custom("Caption", "工作日")]
        public DateTime Gongzuori
        {
            get { return GetPropertyValue<DateTime>("Gongzuori"); }
            set { SetPropertyValue<DateTime>("Gongzuori", value); }
        }

        [Custom("Caption", "排班班段")]
        [Association("FK_Paiban_BanduanMX"), Aggregated]
        public XPCollection<PaibanBanduan> BanduanMX
        {
            get { return GetCollection<PaibanBanduan>("BanduanMX"); }
        }
    }
}
