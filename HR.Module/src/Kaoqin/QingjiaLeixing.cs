/*
 * A leave type lookup: Mingcheng is the shown text and Gongshibi is a decimal ratio.
 * KaoqinJieguoItem stores the type as name text, so renaming a type here does not change those
 * rows.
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
    [Custom("Caption", "请假类型")]
    public class QingjiaLeixing : BaseObject
    {
        public QingjiaLeixing(Session session) : base(session) { }

        [Custom("Caption", "名称")]
        public string Mingcheng
        {
            get { return GetPropertyValue<string>("Mingcheng"); }
            set { SetPropertyValue<string>("Mingcheng", value); }
        }

        [Custom("Caption", "工时比")]
        public decimal Gongshibi
        {
            get { return GetPropertyValue<decimal>("Gongshibi"); }
            set { SetPropertyValue<decimal>("Gongshibi", value); }
        }
    }
}
