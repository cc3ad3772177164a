/*
 * Holds one detail row of a KaoqinJieguo: the scheduled start, end and break times, the actual
 * sign-in and sign-out, and the late, early, leave, overtime and absence fields. Each property
 * reads and writes an XPO field of the same name, and none derives its value from another, so
 * related fields agree only if the writer sets them together.
 */
using System;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace HR.Module.Kaoqin
{
    [DefaultClassOptions]
    [Custom("Caption", "考勤结果明细")]
    public class KaoqinJieguoItem : BaseObject
    {
        public KaoqinJieguoItem(Session session) : base(session) { }

        /// <summary>
        /// Back reference of the aggregated FK_KaoqinJieguo_ItemMX association. Setting it moves
        /// the row into that parent's KaoqinJieguoItemMx, and null leaves the row without a parent.
        /// </summary>
        [Custom("Caption", "考勤结果")]
        [Association("FK_KaoqinJieguo_ItemMX")]
        public KaoqinJieguo KaoqinJieguo
        {
            get { return GetPropertyValue<KaoqinJieguo>("KaoqinJieguo"); }
            set { SetPropertyValue<KaoqinJieguo>("KaoqinJieguo", value); }
        }

        /// <summary>
        /// The times in this row are TimeSpan values with no date part; the only date the row
        /// reaches is its parent's GongzuoRi.
        /// </summary>
        [Custom("Caption", "上班时间")]
        public TimeSpan ShangbanShijian
        {
            get { return GetPropertyValue<TimeSpan>("ShangbanShijian"); }
            set { SetPropertyValue<TimeSpan>("ShangbanShijian", value); }
        }

        [Custom("Caption", "下班时间")]
        public TimeSpan XiabanShijian
        {
            get { return GetPropertyValue<TimeSpan>("XiabanShijian"); }
            set { SetPropertyValue<TimeSpan>("XiabanShijian", value); }
        }

        /// <summary>
        /// The break window is two separate fields, and nothing here checks that the start comes
        /// before the end or that the break lies inside the shift.
        /// </summary>
        [Custom("Caption", "中间休息开始")]
        public TimeSpan QijianXiuxiKaishi
        {
            get { return GetPropertyValue<TimeSpan>("QijianXiuxiKaishi"); }
            set { SetPropertyValue<TimeSpan>("QijianXiuxiKaishi", value); }
        }

        [Custom("Caption", "中间休息结束")]
        public TimeSpan QijianXiuxiJieshu
        {
            get { return GetPropertyValue<TimeSpan>("QijianXiuxiJieshu"); }
            set { SetPropertyValue<TimeSpan>("QijianXiuxiJieshu", value); }
        }

        /// <summary>
        /// Per its caption, this flag marks a segment that crosses into the next day, which the
        /// date-less times cannot show on their own. For a shift set from 22:00 to 06:00,
        /// XiabanShijian is smaller than ShangbanShijian, and only this flag records that the end
        /// falls on the following day.
        /// </summary>
        [Custom("Caption", "是否跨天")]
        public bool IsKuatian
        {
            get { return GetPropertyValue<bool>("IsKuatian"); }
            set { SetPropertyValue<bool>("IsKuatian", value); }
        }

        /// <summary>
        /// TimeSpan cannot be null, so a missing sign-in and one at exactly 00:00 both read as
        /// TimeSpan.Zero.
        /// </summary>
        [Custom("Caption", "签到时间")]
        public TimeSpan QiandaoShijian
        {
            get { return GetPropertyValue<TimeSpan>("QiandaoShijian"); }
            set { SetPropertyValue<TimeSpan>("QiandaoShijian", value); }
        }

        [Custom("Caption", "签退时间")]
        public TimeSpan QiantuiShijian
        {
            get { return GetPropertyValue<TimeSpan>("QiantuiShijian"); }
            set { SetPropertyValue<TimeSpan>("QiantuiShijian", value); }
        }

        [Custom("Caption", "迟到分钟")]
        public decimal ChidaoFenzhong
        {
            get { return GetPropertyValue<decimal>("ChidaoFenzhong"); }
            set { SetPropertyValue<decimal>("ChidaoFenzhong", value); }
        }

        [Custom("Caption", "早退分钟")]
        public decimal ZaotuiFenzhong
        {
            get { return GetPropertyValue<decimal>("ZaotuiFenzhong"); }
            set { SetPropertyValue<decimal>("ZaotuiFenzhong", value); }
        }

        /// <summary>
        /// The three leave flags are independent booleans; nothing here keeps IsQuanQingjia apart
        /// from IsShangbanQingjia or IsXiabanQingjia.
        /// </summary>
        [Custom("Caption", "上班请假")]
        public bool IsShangbanQingjia
        {
            get { return GetPropertyValue<bool>("IsShangbanQingjia"); }
            set { SetPropertyValue<bool>("IsShangbanQingjia", value); }
        }

        [Custom("Caption", "下班请假")]
        public bool IsXiabanQingjia
        {
            get { return GetPropertyValue<bool>("IsXiabanQingjia"); }
            set { SetPropertyValue<bool>("IsXiabanQingjia", value); }
        }

        [Custom("Caption", "全段请假")]
        public bool IsQuanQingjia
        {
            get { return GetPropertyValue<bool>("IsQuanQingjia"); }
            set { SetPropertyValue<bool>("IsQuanQingjia", value); }
        }

        /// <summary>
        /// The leave type is stored as its name text, not as a QingjiaLeixing reference, so
        /// renaming or deleting that type leaves this row's text as it was.
        /// </summary>
        [Custom("Caption", "请假类型")]
        public string QingjiaLeixingName
        {
            get { return GetPropertyValue<string>("QingjiaLeixingName"); }
            set { SetPropertyValue<string>("QingjiaLeixingName", value); }
        }

        /// <summary>
        /// This ratio is the row's own decimal, separate from QingjiaLeixing.Gongshibi and
        /// Qingjia.Gongshibi, so later edits to those do not change rows already stored.
        /// </summary>
        [Custom("Caption", "请假工时比")]
        public decimal QingjiaGongshibi
        {
            get { return GetPropertyValue<decimal>("QingjiaGongshibi"); }
            set { SetPropertyValue<decimal>("QingjiaGongshibi", value); }
        }

        /// <summary>
        /// Minutes and hours are separate fields, and neither is computed from the other; if a
        /// writer keeps them in step, 90 minutes pairs with 1.5 hours.
        /// </summary>
        [Custom("Caption", "请假分钟")]
        public decimal QingjiaFenzhong
        {
            get { return GetPropertyValue<decimal>("QingjiaFenzhong"); }
            set { SetPropertyValue<decimal>("QingjiaFenzhong", value); }
        }

        [Custom("Caption", "请假小时")]
        public decimal QingjiaXiaoshi
        {
            get { return GetPropertyValue<decimal>("QingjiaXiaoshi"); }
            set { SetPropertyValue<decimal>("QingjiaXiaoshi", value); }
        }

        [Custom("Caption", "是否加班")]
        public bool IsJiaban
        {
            get { return GetPropertyValue<bool>("IsJiaban"); }
            set { SetPropertyValue<bool>("IsJiaban", value); }
        }

        /// <summary>
        /// Unlike the leave type, overtime keeps a JiabanLeixing reference, while the
        /// JiabanGongshibi beside it is a separate value that does not follow the referenced type.
        /// </summary>
        [Custom("Caption", "加班类型")]
        public JiabanLeixing JiabanLeixing
        {
            get { return GetPropertyValue<JiabanLeixing>("JiabanLeixing"); }
            set { SetPropertyValue<JiabanLeixing>("JiabanLeixing", value); }
        }

        [Custom("Caption", "加班工时比")]
        public decimal JiabanGongshibi
        {
            get { return GetPropertyValue<decimal>("JiabanGongshibi"); }
            set { SetPropertyValue<decimal>("JiabanGongshibi", value); }
        }

        [Custom("Caption", "加班分钟")]
        public decimal JiabanFenzhong
        {
            get { return GetPropertyValue<decimal>("JiabanFenzhong"); }
            set { SetPropertyValue<decimal>("JiabanFenzhong", value); }
        }

        [Custom("Caption", "加班小时")]
        public decimal JiabanXiaoshi
        {
            get { return GetPropertyValue<decimal>("JiabanXiaoshi"); }
            set { SetPropertyValue<decimal>("JiabanXiaoshi", value); }
        }

        [Custom("Caption", "是否异常")]
        public bool ShifouYichang
        {
            get { return GetPropertyValue<bool>("ShifouYichang"); }
            set { SetPropertyValue<bool>("ShifouYichang", value); }
        }

        /// <summary>
        /// ShifouYichang and IsKuanggong are separate flags, and KuanggongXiaoshi is a separate
        /// value that IsKuanggong does not control.
        /// </summary>
        [Custom("Caption", "是否旷工")]
        public bool IsKuanggong
        {
            get { return GetPropertyValue<bool>("IsKuanggong"); }
            set { SetPropertyValue<bool>("IsKuanggong", value); }
        }

        [Custom("Caption", "旷工小时")]
        public decimal KuanggongXiaoshi
        {
            get { return GetPropertyValue<decimal>("KuanggongXiaoshi"); }
            set { SetPropertyValue<decimal>("KuanggongXiaoshi", value); }
        }
    }
}
