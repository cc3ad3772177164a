/*
 * Stores one reward given to an employee, with its date, description and amount, as an XPO record
 * shown under the personnel navigation group. Unset fields read back as type defaults:
 * DateTime.MinValue for Riqi, null for Neirong and 0 for Amount.
 */
using System;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace HR.Module.Renshi
{
    [DefaultClassOptions]
    [NavigationItem("人事资料")]
    [Custom("Caption", "奖励记录")]
    public class Jiangli : BaseObject
    {
        public Jiangli(Session session) : base(session) { }

        /// <summary>
        /// The association name links this reference to the employee's reward collection; both ends
        /// must use the same name.
        /// </summary>
        [Custom("Caption", "员工姓名")]
        [Association("FK_Yuangong_JiangliMX")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [Custom("Caption", "奖励日期")]
        public DateTime Riqi
        {
            get { return GetPropertyValue<DateTime>("Riqi"); }
            set { SetPropertyValue<DateTime>("Riqi", value); }
        }

        [Custom("Caption", "奖励内容")]
        public string Neirong
        {
            get { return GetPropertyValue<string>("Neirong"); }
            set { SetPropertyValue<string>("Neirong", value); }
        }

        [Custom("Caption", "奖励金额")]
        public decimal Amount
        {
            get { return GetPropertyValue<decimal>("Amount"); }
            set { SetPropertyValue<decimal>("Amount", value); }
        }
    }
}
