/*
 * Persists one follow-up note about an employee, shown under the personnel navigation group and
 * linked to its employee through the FK_Yuangong_YuangongGuanzhuMX association. It records a
 * status, a description, an attached file, an amount, the date of occurrence, and whether a labor
 * dispute arose and when. New records take the current time as their occurrence date. All other
 * values are stored as entered, and no field depends on another.
 */
using System;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Info;

namespace HR.Module.Renshi
{
    /// <summary>
    /// 员工关注
    /// </summary>
    [CustomAttribute("Caption", "员工关注")]
    [DefaultClassOptions]
    [NavigationItem("人事资料")]
    public class YuangongGuanzhu : BaseObject
    {
        public YuangongGuanzhu(Session session) : base(session) { }

        /// <summary>
        /// AfterConstruction runs for newly created objects only, not for objects loaded from
        /// storage, so existing records keep their saved date.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // DateTime.Now includes the local time of day, not just the date.
            FashengRiqi = DateTime.Now;
        }

        /// <summary>
        /// XPO matches this association name to the collection on the Yuangong side, so the two
        /// must stay identical.
        /// </summary>
        [CustomAttribute("Caption", "员工姓名")]
        [Association("FK_Yuangong_YuangongGuanzhuMX")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [CustomAttribute("Caption", "状态")]
        public GuanzhuZhuangtai GuanzhuZhuangtai
        {
            get { return GetPropertyValue<GuanzhuZhuangtai>("GuanzhuZhuangtai"); }
            set { SetPropertyValue<GuanzhuZhuangtai>("GuanzhuZhuangtai", value); }
        }

        [CustomAttribute("Caption", "关注事件")]
        public string Miaoshu
        {
            get { return GetPropertyValue<string>("Miaoshu"); }
            set { SetPropertyValue<string>("Miaoshu", value); }
        }

        /// <summary>
        /// Points to a separately persisted FileData object; this property holds only the
        /// reference.
        /// </summary>
        [CustomAttribute("Caption", "相关文档")]
        public FileData FileData
        {
            get { return GetPropertyValue<FileData>("FileData"); }
            set { SetPropertyValue<FileData>("FileData", value); }
        }

        [CustomAttribute("Caption", "金额")]
        public decimal Amount
        {
            get { return GetPropertyValue<decimal>("Amount"); }
            set { SetPropertyValue<decimal>("Amount", value); }
        }

        [CustomAttribute("Caption", "发生日期")]
        public DateTime FashengRiqi
        {
            get { return GetPropertyValue<DateTime>("FashengRiqi"); }
            set { SetPropertyValue<DateTime>("FashengRiqi", value); }
        }

        /// <summary>
        /// Not linked to JiufenRiqi: the flag can be true while the dispute date remains at
        /// DateTime's minimum default.
        /// </summary>
        [CustomAttribute("Caption", "是否产生劳资纠纷")]
        public bool ShifouFashengJiufen
        {
            get { return GetPropertyValue<bool>("ShifouFashengJiufen"); }
            set { SetPropertyValue<bool>("ShifouFashengJiufen", value); }
        }

        [CustomAttribute("Caption", "产生纠纷日期")]
        public DateTime JiufenRiqi
        {
            get { return GetPropertyValue<DateTime>("JiufenRiqi"); }
            set { SetPropertyValue<DateTime>("JiufenRiqi", value); }
        }

        [CustomAttribute("Caption", "备注信息")]
        public string Beizhu
        {
            get { return GetPropertyValue<string>("Beizhu"); }
            set { SetPropertyValue<string>("Beizhu", value); }
        }
    }
}
