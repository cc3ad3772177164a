/*
 * Records one social relation of an employee: the person's name, how they are related as a
 * ChengyuanGuanxi value, where they work and a phone number. It is a persisted XPO object listed
 * under the personnel navigation group and tied to its employee through a named association.
 */
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Melviria;

namespace HR.Module.Renshi
{
    [DefaultClassOptions]
    [NavigationItem("人事资料")]
    [Custom("Caption", "社会关系")]
    public class ShehuiGuanxi : BaseObject
    {
        public ShehuiGuanxi(Session session) : base(session) { }

        /// <summary>
        /// The name FK_Yuangong_ShehuiGuanxiMX must match the employee side for XPO to keep both
        /// ends in step.
        /// </summary>
        [Custom("Caption", "员工姓名")]
        [Association("FK_Yuangong_ShehuiGuanxiMX")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [Custom("Caption", "姓名")]
        public string Xingming
        {
            get { return GetPropertyValue<string>("Xingming"); }
            set { SetPropertyValue<string>("Xingming", value); }
        }

        [Custom("Caption", "成员关系")]
        public ChengyuanGuanxi ChengyuanGuanxi
        {
            get { return GetPropertyValue<ChengyuanGuanxi>("ChengyuanGuanxi"); }
            set { SetPropertyValue<ChengyuanGuanxi>("ChengyuanGuanxi", value); }
        }

        [Custom("Caption", "工作单位")]
        public string GongzuoDanwei
        {
            get { return GetPropertyValue<string>("GongzuoDanwei"); }
            set { SetPropertyValue<string>("GongzuoDanwei", value); }
        }

        /// <summary>
        /// Kept as text, so leading zeros, plus signs and separators in phone numbers survive.
        /// </summary>
        [Custom("Caption", "联系电话")]
        public string Dianhua
        {
            get { return GetPropertyValue<string>("Dianhua"); }
            set { SetPropertyValue<string>("Dianhua", value); }
        }
    }
}
