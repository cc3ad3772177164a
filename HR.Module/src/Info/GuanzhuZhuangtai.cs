/*
 * Defines a persistent lookup record holding only a display name, stored through XPO's
 * GetPropertyValue and SetPropertyValue; DefaultClassOptions lets the XAF application list, create
 * and edit these records.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;

namespace HR.Module.Info
{
    [DefaultClassOptions]
    [Custom("Caption", "员工关注状态")]
    public class GuanzhuZhuangtai : BaseObject
    {
        public GuanzhuZhuangtai(Session session)
            : base(session)
        {
        }
        [Custom("Caption", "名称")]
        public string Name
        {
            get
            {
                return GetPropertyValue<string>("Name");
            }
            set
            {
                SetPropertyValue<string>("Name", value);
            }
        }
    }
}
