/*
 * An overtime type lookup: Mingcheng is its display text and Gongshibi is a decimal ratio.
 * KaoqinJieguoItem refers to a JiabanLeixing and also has its own JiabanGongshibi field, so a
 * later change here does not alter what those rows store.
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
    [Custom("Caption", "加班类型")]
    public class JiabanLeixing : BaseObject
    {
        public JiabanLeixing(Session session) : base(session) { }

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
