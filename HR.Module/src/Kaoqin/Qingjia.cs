/*
 * Holds one leave request: its number NO, the Yuangong on leave, the QingjiaLeixing, the start and
 * end moments, a work-hour ratio, the reason, and who approved it and when. NO is the
 * DefaultProperty, so lookups show the request number. Nothing in this class creates that number
 * or checks that it is unique.
 */
using System;
using System.ComponentModel;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Renshi;

namespace HR.Module.Kaoqin
{
    [DefaultClassOptions]
    [NavigationItem("考勤管理")]
    [DefaultProperty("NO")]
    [Custom("Caption", "请假")]
    public class Qingjia : BaseObject
    {
        public Qingjia(Session session) : base(session) { }

        [Custom("Caption", "请假单号")]
        public string NO
        {
            get { return GetPropertyValue<string>("NO"); }
            set { SetPropertyValue<string>("NO", value); }
        }

        [Custom("Caption", "员工姓名")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [Custom("Caption", "请假类型")]
        public QingjiaLeixing Leixing
        {
            get { return GetPropertyValue<QingjiaLeixing>("Leixing"); }
            set { SetPropertyValue<QingjiaLeixing>("Leixing", value); }
        }

        [Custom("Caption", "开始时间")]
        public DateTime KaishiShijian
        {
            get { return GetPropertyValue<DateTime>("KaishiShijian"); }
            set { SetPropertyValue<DateTime>("KaishiShijian", value); }
        }

        /// <summary>
        /// Start and end are independent DateTime values, and nothing here checks that the end
        /// follows the start.
        /// </summary>
        [Custom("Caption", "结束时间")]
        public DateTime JieshuShijian
        {
            get { return GetPropertyValue<DateTime>("JieshuShijian"); }
            set { SetPropertyValue<DateTime>("JieshuShijian", value); }
        }

        /// <summary>
        /// Gongshibi is this request's own field, not read through Leixing. Choosing a type does
        /// not fill it, and later changes to the type's Gongshibi leave it unchanged.
        /// </summary>
        [Custom("Caption", "工时比")]
        public decimal Gongshibi
        {
            get { return GetPropertyValue<decimal>("Gongshibi"); }
            set { SetPropertyValue<decimal>("Gongshibi", value); }
        }

        [Custom("Caption", "请假原因")]
        public string Yuanyin
        {
            get { return GetPropertyValue<string>("Yuanyin"); }
            set { SetPropertyValue<string>("Yuanyin", value); }
        }

        [Custom("Caption", "审核人")]
        public Yuangong Shenheren
        {
            get { return GetPropertyValue<Yuangong>("Shenheren"); }
            set { SetPropertyValue<Yuangong>("Shenheren", value); }
        }

        /// <summary>
        /// This field is non-nullable, so until it is set it reads DateTime.MinValue, and Shenheren
        /// reads null until it is set.
        /// </summary>
        [Custom("Caption", "审核日期")]
        public DateTime ShenheRiqi
        {
            get { return GetPropertyValue<DateTime>("ShenheRiqi"); }
            set { SetPropertyValue<DateTime>("ShenheRiqi", value); }
        }
    }
}
