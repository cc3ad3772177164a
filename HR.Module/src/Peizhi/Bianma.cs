/*
 * A persisted lookup record holding only a name, listed under the system-configuration navigation
 * group as a coding-rule entry.
 */
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace HR.Module.Peizhi
{
    /// <summary>
    /// 编码规则
    /// </summary>
    [CustomAttribute("Caption", "编码规则")]
    [DefaultClassOptions]
    [NavigationItem("系统配置")]
    public class Bianma : BaseObject
    {
        public Bianma(Session session) : base(session) { }

        [CustomAttribute("Caption", "名称")]
        public string Name
        {
            // Only the name is stored, and no code here reads it to generate any codes.
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }
    }
}
