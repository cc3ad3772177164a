/*
 * Defines a persisted dormitory record shown under the office-management navigation group. It
 * holds a dormitory number, which is the default display property, along with rated capacity,
 * gender category, address, remarks and an occupant count. Each accessor reads and writes the base
 * object's property store under a string key, so each key must match its property name exactly.
 */
using System.ComponentModel;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Info;

namespace HR.Module.Bangong
{
    /// <summary>
    /// 宿舍管理
    /// </summary>
    [CustomAttribute("Caption", "宿舍管理")]
    [DefaultClassOptions]
    [NavigationItem("办公管理")]
    [DefaultProperty("NO")]
    public class Sushe : BaseObject
    {
        public Sushe(Session session) : base(session) { }

        [CustomAttribute("Caption", "宿舍编号")]
        public string NO
        {
            get { return GetPropertyValue<string>("NO"); }
            set { SetPropertyValue<string>("NO", value); }
        }

        /// <summary>
        /// A plain int with no range check: zero, negative values, or a value below YiZhuRenshu are
        /// all accepted on save.
        /// </summary>
        [CustomAttribute("Caption", "额定人数")]
        public int EdingRenshu
        {
            get { return GetPropertyValue<int>("EdingRenshu"); }
            set { SetPropertyValue<int>("EdingRenshu", value); }
        }

        [CustomAttribute("Caption", "宿舍性别")]
        public SusheXingbie SusheXingbie
        {
            get { return GetPropertyValue<SusheXingbie>("SusheXingbie"); }
            set { SetPropertyValue<SusheXingbie>("SusheXingbie", value); }
        }

        [CustomAttribute("Caption", "宿舍地址")]
        public string Dizhi
        {
            get { return GetPropertyValue<string>("Dizhi"); }
            set { SetPropertyValue<string>("Dizhi", value); }
        }

        [CustomAttribute("Caption", "备注信息")]
        public string Beizhu
        {
            get { return GetPropertyValue<string>("Beizhu"); }
            set { SetPropertyValue<string>("Beizhu", value); }
        }

        /// <summary>
        /// Read-only here: the getter returns whatever the property store holds under
        /// "YiZhuRenshu", and nothing in this class writes it, so a new object reads int's default
        /// of 0.
        /// </summary>
        [CustomAttribute("Caption", "已住人数")]
        public int YiZhuRenshu
        {
            get { return GetPropertyValue<int>("YiZhuRenshu"); }
        }
    }
}
