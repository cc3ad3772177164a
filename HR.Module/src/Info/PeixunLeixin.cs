/*
 * Persistent lookup record with a single Name value, kept through XPO's tracked property storage.
 * DefaultClassOptions lists it in the application's navigation, where it gets the default list and
 * detail views.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;

namespace HR.Module.Info
{
    /// <summary>
    /// 培训类型
    /// </summary>
    [Custom("Caption", "培训类型")]
    [DefaultClassOptions]
    public class PeixunLeixin : BaseObject
    {
        public PeixunLeixin(Session session)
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
