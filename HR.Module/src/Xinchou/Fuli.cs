/*
 * Stores one welfare allowance paid to an employee, under the payroll navigation group: the
 * employee, the Butie allowance item it refers to, and the amount.
 */
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Info;
using HR.Module.Renshi;

namespace HR.Module.Xinchou
{
    [DefaultClassOptions]
    [NavigationItem("工资管理")]
    [Custom("Caption", "员工福利")]
    public class Fuli : BaseObject
    {
        public Fuli(Session session) : base(session) { }

        [Custom("Caption", "员工姓名")]
        [Association("FK_Yuangong_FuliMX")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [Custom("Caption", "补贴项目")]
        public Butie Butie
        {
            get { return GetPropertyValue<Butie>("Butie"); }
            set { SetPropertyValue<Butie>("Butie", value); }
        }

        /// <summary>
        /// The amount sits on each record, so one employee can hold several Fuli rows for different
        /// allowance items.
        /// </summary>
        [Custom("Caption", "金额")]
        public decimal Amount
        {
            get { return GetPropertyValue<decimal>("Amount"); }
            set { SetPropertyValue<decimal>("Amount", value); }
        }
    }
}
