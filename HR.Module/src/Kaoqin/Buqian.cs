/*
 * Records one sign-in correction: the Yuangong it is for, the time it claims and the reason given.
 * Nothing in this class links it to QiankaJilu or KaoqinJieguo, and nothing here checks its
 * fields.
 */
using System;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Renshi;

namespace HR.Module.Kaoqin
{
    [DefaultClassOptions]
    [NavigationItem("考勤管理")]
    [Custom("Caption", "补签")]
    public class Buqian : BaseObject
    {
        public Buqian(Session session) : base(session) { }

        [Custom("Caption", "员工姓名")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        /// <summary>
        /// BuqianShijian is a non-nullable DateTime, so a value never set reads as
        /// DateTime.MinValue.
        /// </summary>
        [Custom("Caption", "补签时间")]
        public DateTime BuqianShijian
        {
            get { return GetPropertyValue<DateTime>("BuqianShijian"); }
            set { SetPropertyValue<DateTime>("BuqianShijian", value); }
        }

        [Custom("Caption", "补签原因")]
        public string Yuanyin
        {
            get { return GetPropertyValue<string>("Yuanyin"); }
            set { SetPropertyValue<string>("Yuanyin", value); }
        }
    }
}
