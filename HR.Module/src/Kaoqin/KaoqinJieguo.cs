/*
 * Holds the attendance result of one Yuangong for one GongzuoRi, with its detail rows in
 * KaoqinJieguoItemMx. Nothing here stops two results for the same employee and day.
 */
using System;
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
    [Custom("Caption", "考勤结果")]
    public class KaoqinJieguo : BaseObject
    {
        public KaoqinJieguo(Session session) : base(session) { }

        [Custom("Caption", "员工姓名")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [Custom("Caption", "工作日")]
        public DateTime GongzuoRi
        {
            get { return GetPropertyValue<DateTime>("GongzuoRi"); }
            set { SetPropertyValue<DateTime>("GongzuoRi", value); }
        }

        /// <summary>
        /// The name FK_KaoqinJieguo_ItemMX is repeated on KaoqinJieguoItem.KaoqinJieguo, and XPO
        /// pairs the two ends by it. Setting an item's KaoqinJieguo therefore places the item in
        /// this collection, and Aggregated deletes the items with the parent.
        /// </summary>
        [Custom("Caption", "考勤结果明细")]
        [Association("FK_KaoqinJieguo_ItemMX"), Aggregated]
        public XPCollection<KaoqinJieguoItem> KaoqinJieguoItemMx
        {
            get { return GetCollection<KaoqinJieguoItem>("KaoqinJieguoItemMx"); }
        }
    }
}
