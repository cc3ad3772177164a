/*
 * Persists a recruitment plan shown under the recruitment navigation group, with its plan number
 * as the default display property. It records the requesting department, position, planned
 * headcount, salary, start date, and a set of free-text candidate requirements. It also holds a
 * completion flag and date, long duty and requirement texts, and a recruitment channel. The class
 * has no logic of its own: every value passes straight through the base object's property store,
 * and nothing is validated or derived.
 */
using System;
using System.ComponentModel;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Info;

namespace HR.Module.Melviria
{
    /// <summary>
    /// 招聘计划
    /// </summary>
    [CustomAttribute("Caption", "招聘计划")]
    [DefaultClassOptions]
    [NavigationItem("招聘管理")]
    [DefaultProperty("NO")]
    public class ZhaopinJihua : BaseObject
    {
        public ZhaopinJihua(Session session) : base(session) { }

        [CustomAttribute("Caption", "计划编号")]
        public string NO
        {
            get { return GetPropertyValue<string>("NO"); }
            set { SetPropertyValue<string>("NO", value); }
        }

        /// <summary>
        /// 部门
        /// </summary>
        [CustomAttribute("Caption", "部门名称")]
        public Bumen Bumen
        {
            get { return GetPropertyValue<Bumen>("Bumen"); }
            set { SetPropertyValue<Bumen>("Bumen", value); }
        }

        /// <summary>
        /// 岗位名称
        /// </summary>
        [CustomAttribute("Caption", "岗位名称")]
        public string GangweiMingcheng
        {
            get { return GetPropertyValue<string>("GangweiMingcheng"); }
            set { SetPropertyValue<string>("GangweiMingcheng", value); }
        }

        /// <summary>
        /// 计划人数
        /// </summary>
        [CustomAttribute("Caption", "计划人数")]
        [CustomAttribute("EditMask", "d")]
        public decimal JihuaRenshu
        {
            get { return GetPropertyValue<decimal>("JihuaRenshu"); }
            set { SetPropertyValue<decimal>("JihuaRenshu", value); }
        }

        /// <summary>
        /// 工资待遇
        /// </summary>
        [CustomAttribute("Caption", "薪资待遇")]
        public decimal XinziDaiyu
        {
            get { return GetPropertyValue<decimal>("XinziDaiyu"); }
            set { SetPropertyValue<decimal>("XinziDaiyu", value); }
        }

        /// <summary>
        /// 到岗日期
        /// </summary>
        [CustomAttribute("Caption", "到岗日期")]
        public DateTime DaogangRiqi
        {
            get { return GetPropertyValue<DateTime>("DaogangRiqi"); }
            set { SetPropertyValue<DateTime>("DaogangRiqi", value); }
        }

        /// <summary>
        /// 外语要求
        /// </summary>
        [CustomAttribute("Caption", "外语要求")]
        public string WaiyuYaoqiu
        {
            get { return GetPropertyValue<string>("WaiyuYaoqiu"); }
            set { SetPropertyValue<string>("WaiyuYaoqiu", value); }
        }

        /// <summary>
        /// 专业要求
        /// </summary>
        [CustomAttribute("Caption", "专业要求")]
        public string ZhuanyeYaoqiu
        {
            get { return GetPropertyValue<string>("ZhuanyeYaoqiu"); }
            set { SetPropertyValue<string>("ZhuanyeYaoqiu", value); }
        }

        /// <summary>
        /// 学历要求
        /// </summary>
        [CustomAttribute("Caption", "学历要求")]
        public string XueliYaoqiu
        {
            get { return GetPropertyValue<string>("XueliYaoqiu"); }
            set { SetPropertyValue<string>("XueliYaoqiu", value); }
        }

        /// <summary>
        /// 电脑技术
        /// </summary>
        [CustomAttribute("Caption", "电脑技术")]
        public string DiannaoJishu
        {
            get { return GetPropertyValue<string>("DiannaoJishu"); }
            set { SetPropertyValue<string>("DiannaoJishu", value); }
        }

        /// <summary>
        /// 经验要求
        /// </summary>
        [CustomAttribute("Caption", "经验要求")]
        public string JinyanYaoqiu
        {
            get { return GetPropertyValue<string>("JinyanYaoqiu"); }
            set { SetPropertyValue<string>("JinyanYaoqiu", value); }
        }

        /// <summary>
        /// Kept as free text with no validation, as is the age requirement below, so any wording is
        /// accepted.
        /// </summary>
        [CustomAttribute("Caption", "性别要求")]
        public string XingbieYaoqiu
        {
            get { return GetPropertyValue<string>("XingbieYaoqiu"); }
            set { SetPropertyValue<string>("XingbieYaoqiu", value); }
        }

        [CustomAttribute("Caption", "年龄要求")]
        public string NianlingYaoqiu
        {
            get { return GetPropertyValue<string>("NianlingYaoqiu"); }
            set { SetPropertyValue<string>("NianlingYaoqiu", value); }
        }

        /// <summary>
        /// 婚姻要求
        /// </summary>
        [CustomAttribute("Caption", "婚姻要求")]
        public string HunyinYaoqiu
        {
            get { return GetPropertyValue<string>("HunyinYaoqiu"); }
            set { SetPropertyValue<string>("HunyinYaoqiu", value); }
        }

        /// <summary>
        /// Independent of WanchengRiqi: setting the flag does not fill in the date, and clearing it
        /// does not reset the date.
        /// </summary>
        [CustomAttribute("Caption", "是否完成")]
        public bool ShifouWancheng
        {
            get { return GetPropertyValue<bool>("ShifouWancheng"); }
            set { SetPropertyValue<bool>("ShifouWancheng", value); }
        }

        [CustomAttribute("Caption", "完成日期")]
        public DateTime WanchengRiqi
        {
            get { return GetPropertyValue<DateTime>("WanchengRiqi"); }
            set { SetPropertyValue<DateTime>("WanchengRiqi", value); }
        }

        /// <summary>
        /// Size(800) widens this column to 800 characters; the other string properties use XPO's
        /// default field size.
        /// </summary>
        [CustomAttribute("Caption", "岗位职责")]
        [Size(800)]
        public string GangweiZhize
        {
            get { return GetPropertyValue<string>("GangweiZhize"); }
            set { SetPropertyValue<string>("GangweiZhize", value); }
        }

        [CustomAttribute("Caption", "岗位要求")]
        [Size(800)]
        public string GangweiYaoqiu
        {
            get { return GetPropertyValue<string>("GangweiYaoqiu"); }
            set { SetPropertyValue<string>("GangweiYaoqiu", value); }
        }

        /// <summary>
        /// The caption says channel, while the value is a reference to a ZhaopinLaiyuan record.
        /// </summary>
        [CustomAttribute("Caption", "招聘渠道")]
        public ZhaopinLaiyuan ZhaopinLaiyuan
        {
            get { return GetPropertyValue<ZhaopinLaiyuan>("ZhaopinLaiyuan"); }
            set { SetPropertyValue<ZhaopinLaiyuan>("ZhaopinLaiyuan", value); }
        }
    }
}
