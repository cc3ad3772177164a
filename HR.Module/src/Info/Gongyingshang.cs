/*
 * Defines a persistent record of plain text fields whose captions label a supplier's name, contact
 * person, phone and mobile numbers, email, address, postal code and remarks. It has no methods
 * beyond the constructor, and each property simply reads and writes its own stored value.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;

namespace HR.Module.Info
{
    [CustomAttribute("Caption", "供应商")]
    [DefaultClassOptions]
    public class Gongyingshang : BaseObject
    {
        /// <summary>
        /// XPO creates and loads the record through this constructor, which binds it to the session
        /// that tracks and persists its changes.
        /// </summary>
        public Gongyingshang(Session session) : base(session) { }


        [CustomAttribute("Caption", "名称")]
        public string Name
        {
            // Each accessor goes through the XPO property store keyed by the literal name, so the
            // string must match the property name. SetPropertyValue also raises the change
            // notification that marks the record modified.
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }

        [CustomAttribute("Caption", "联系人")]
        public string LianxiRen
        {
            get { return GetPropertyValue<string>("LianxiRen"); }
            set { SetPropertyValue<string>("LianxiRen", value); }
        }

        [CustomAttribute("Caption", "联系电话")]
        public string LianxiDianhua
        {
            get { return GetPropertyValue<string>("LianxiDianhua"); }
            set { SetPropertyValue<string>("LianxiDianhua", value); }
        }

        [CustomAttribute("Caption", "手机号码")]
        public string ShoujiHaoma
        {
            get { return GetPropertyValue<string>("ShoujiHaoma"); }
            set { SetPropertyValue<string>("ShoujiHaoma", value); }
        }

        [CustomAttribute("Caption", "电子邮箱")]
        public string DianziYouxiang
        {
            get { return GetPropertyValue<string>("DianziYouxiang"); }
            set { SetPropertyValue<string>("DianziYouxiang", value); }
        }

        [CustomAttribute("Caption", "地址")]
        public string Dizhi
        {
            get { return GetPropertyValue<string>("Dizhi"); }
            set { SetPropertyValue<string>("Dizhi", value); }
        }

        [CustomAttribute("Caption", "邮政编码")]
        public string YouzhengBianma
        {
            get { return GetPropertyValue<string>("YouzhengBianma"); }
            set { SetPropertyValue<string>("YouzhengBianma", value); }
        }

        [CustomAttribute("Caption", "备注信息")]
        public string Beizhu
        {
            get { return GetPropertyValue<string>("Beizhu"); }
            set { SetPropertyValue<string>("Beizhu", value); }
        }
    }
}
