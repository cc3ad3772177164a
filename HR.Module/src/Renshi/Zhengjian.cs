/*
 * Records one document held by an employee, with its name, its number and the date until which it
 * is valid, as a persisted XPO object under the personnel navigation group.
 */
using System;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace HR.Module.Renshi
{
    [DefaultClassOptions]
    [NavigationItem("人事资料")]
    [Custom("Caption", "员工证件")]
    public class Zhengjian : BaseObject
    {
        public Zhengjian(Session session) : base(session) { }

        [Custom("Caption", "员工姓名")]
        [Association("FK_Yuangong_ZhengjianMX")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [Custom("Caption", "证件名称")]
        public string Mingcheng
        {
            get { return GetPropertyValue<string>("Mingcheng"); }
            set { SetPropertyValue<string>("Mingcheng", value); }
        }

        /// <summary>
        /// The number is text, so leading zeros and letters in document numbers are kept.
        /// </summary>
        [Custom("Caption", "证件号码")]
        public string Haoma
        {
            get { return GetPropertyValue<string>("Haoma"); }
            set { SetPropertyValue<string>("Haoma", value); }
        }

        /// <summary>
        /// An unset date reads back as DateTime.MinValue.
        /// </summary>
        [Custom("Caption", "有效日期")]
        public DateTime YouxiaoRiqi
        {
            get { return GetPropertyValue<DateTime>("YouxiaoRiqi"); }
            set { SetPropertyValue<DateTime>("YouxiaoRiqi", value); }
        }
    }
}
