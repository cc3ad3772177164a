/*
 * A persisted XPO lookup record that is listed under a navigation group. It stores a code, a name,
 * a description and an integer Y. An optional Parent reference to another Jineng lets records nest
 * into a tree.
 */
using System.ComponentModel;
using DevExpress.Xpo;

using DevExpress.Data.Filtering;

using DevExpress.ExpressApp;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.Persistent.BaseImpl;

using DevExpress.ExpressApp.Utils;


namespace HR.Module.Melviria
{
    [DevExpress.Xpo.DisplayName("技能"), DefaultClassOptions]
    [NavigationItem("招聘管理")]
    public class Jineng : BaseObject
    {
        public Jineng(Session session)
            : base(session)
        {
        }
        [DevExpress.Xpo.DisplayName("编号")]
        public string NO
        {
            get { return GetPropertyValue<string>("NO"); }
            set { SetPropertyValue<string>("NO", value); }
        }
        [DevExpress.Xpo.DisplayName("名称")]
        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }
        /// <summary>
        /// This is a plain reference with no Association attribute, so no child collection exists
        /// on the parent side. Null marks a top-level record.
        /// </summary>
        [DevExpress.Xpo.DisplayName("上级分组")]
        public Jineng Parent
        {
            get { return GetPropertyValue<Jineng>("Parent"); }
            set { SetPropertyValue<Jineng>("Parent", value); }
        }
        /// <summary>
        /// Y is a plain int that defaults to 0 on new objects. Nothing in this class sorts by it or
        /// keeps it unique.
        /// </summary>
        [DevExpress.Xpo.DisplayName("顺序编号")]
        public int Y
        {
            get { return GetPropertyValue<int>("Y"); }
            set { SetPropertyValue<int>("Y", value); }
        }
        [DevExpress.Xpo.DisplayName("技能描述")]
        public string JinengMiaoshu
        {
            get { return GetPropertyValue<string>("JinengMiaoshu"); }
            set { SetPropertyValue<string>("JinengMiaoshu", value); }
        }
    }
}
