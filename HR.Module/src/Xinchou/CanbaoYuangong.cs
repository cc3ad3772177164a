/*
 * Tracks an employee's social insurance enrollment in the payroll navigation group: which
 * employee, the enrollment status as a CanbaoZhuangtai value, and the enrollment date. It joins
 * its employee through the named XPO association FK_Yuangong_CanbaoYuangongMX.
 */
using System;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Info;
using HR.Module.Renshi;

namespace HR.Module.Xinchou
{
    [DefaultClassOptions]
    [NavigationItem("工资管理")]
    [Custom("Caption", "员工社保")]
    public class CanbaoYuangong : BaseObject
    {
        public CanbaoYuangong(Session session) : base(session) { }

        [Custom("Caption", "员工姓名")]
        [Association("FK_Yuangong_CanbaoYuangongMX")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [Custom("Caption", "参保状态")]
        public CanbaoZhuangtai CanbaoZhuangtai
        {
            get { return GetPropertyValue<CanbaoZhuangtai>("CanbaoZhuangtai"); }
            set { SetPropertyValue<CanbaoZhuangtai>("CanbaoZhuangtai", value); }
        }

        /// <summary>
        /// Until set, the date reads back as DateTime.MinValue.
        /// </summary>
        [Custom("Caption", "参保日期")]
        public DateTime CanbaoRiqi
        {
            get { return GetPropertyValue<DateTime>("CanbaoRiqi"); }
            set { SetPropertyValue<DateTime>("CanbaoRiqi", value); }
        }
    }
}
