/*
 * Records one clock-in event for a Yuangong: the moment in QiankaShijian, whether it was made
 * automatically, and the IP, MAC and computer name that the captions name, each stored as plain
 * text.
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
    [Custom("Caption", "签卡记录")]
    public class QiankaJilu : BaseObject
    {
        public QiankaJilu(Session session) : base(session) { }

        [Custom("Caption", "员工姓名")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [Custom("Caption", "签卡时间")]
        public DateTime QiankaShijian
        {
            get { return GetPropertyValue<DateTime>("QiankaShijian"); }
            set { SetPropertyValue<DateTime>("QiankaShijian", value); }
        }

        /// <summary>
        /// A bool defaults to false, so a record created without setting this field reads as a
        /// manual clock-in.
        /// </summary>
        [Custom("Caption", "自动签卡")]
        public bool IsZidongQianka
        {
            get { return GetPropertyValue<bool>("IsZidongQianka"); }
            set { SetPropertyValue<bool>("IsZidongQianka", value); }
        }

        /// <summary>
        /// IP, MAC and ComputerName are free strings with no format check here; an empty or null
        /// value is stored as it is.
        /// </summary>
        [Custom("Caption", "IP地址")]
        public string IP
        {
            get { return GetPropertyValue<string>("IP"); }
            set { SetPropertyValue<string>("IP", value); }
        }

        [Custom("Caption", "MAC地址")]
        public string MAC
        {
            get { return GetPropertyValue<string>("MAC"); }
            set { SetPropertyValue<string>("MAC", value); }
        }

        [Custom("Caption", "计算机名")]
        public string ComputerName
        {
            get { return GetPropertyValue<string>("ComputerName"); }
            set { SetPropertyValue<string>("ComputerName", value); }
        }
    }
}
