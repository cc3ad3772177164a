/*
 * Persistent XPO lookup record that holds a single name, Mingcheng. DefaultProperty makes that
 * name the text shown wherever a Butie is referenced, and DefaultClassOptions puts the class in
 * the application's navigation.
 */
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;

namespace HR.Module.Info
{
    /// <summary>
    /// 补贴项目
    /// </summary>
    [DefaultProperty("Mingcheng")]
    [Custom("Caption", "补贴项目")]
    [DefaultClassOptions]
    public class Butie : BaseObject
    {
        public Butie(Session session)
            : base(session)
        {
        }

        [Custom("Caption", "名称")]
        public string Mingcheng
        {
            get { return GetPropertyValue<string>("Mingcheng"); }
            set { SetPropertyValue<string>("Mingcheng", value); }
        }
    }
}
