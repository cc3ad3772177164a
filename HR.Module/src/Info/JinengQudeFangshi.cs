/*
 * Persistent lookup record that stores one Name string through XPO's GetPropertyValue and
 * SetPropertyValue, so changes are tracked and saved with its session. DefaultClassOptions lists
 * it in the application's navigation.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;

namespace HR.Module.Info
{
    /// <summary>
    /// 技能取得方式
    /// </summary>
    [Custom("Caption", "技能取得方式")]
    [DefaultClassOptions]
    public class JinengQudeFangshi : BaseObject
    {

        public JinengQudeFangshi(Session session)
            : base(session)
        {
        }

        [Custom("Caption", "名称")]
        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }
    }
}
