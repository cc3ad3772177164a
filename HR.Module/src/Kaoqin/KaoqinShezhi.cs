/*
 * Stores two attendance settings as decimal minute counts: per the captions, the lateness and the
 * early leaving beyond which a day counts as absence. Nothing in this class limits the table to
 * one record or reads these values.
 */
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace HR.Module.Kaoqin
{
    [DefaultClassOptions]
    [NavigationItem("考勤管理")]
    [Custom("Caption", "考勤设置")]
    public class KaoqinShezhi : BaseObject
    {
        public KaoqinShezhi(Session session) : base(session) { }

        [Custom("Caption", "迟到超过分钟算旷工")]
        public decimal ChidaoKuanggongFenzhong
        {
            get { return GetPropertyValue<decimal>("ChidaoKuanggongFenzhong"); }
            set { SetPropertyValue<decimal>("ChidaoKuanggongFenzhong", value); }
        }

        [Custom("Caption", "早退超过分钟算旷工")]
        public decimal ZaotuiKuanggongFenzhong
        {
            get { return GetPropertyValue<decimal>("ZaotuiKuanggongFenzhong"); }
            set { SetPropertyValue<decimal>("ZaotuiKuanggongFenzhong", value); }
        }
    }
}
