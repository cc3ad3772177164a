/*
 * Persistent training-need record: number, title, requesting department, planned start and end
 * dates, planned length, audience, purpose, head count, cost, place, status with its date, content
 * and remarks, listed under the human-resources navigation group. Every property passes straight
 * through XPO's property store and the class has no validation, so dates, counts and status are
 * kept as entered without cross-checks.
 */
using System;
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.Persistent.BaseImpl;
using DevExpress.ExpressApp.ConditionalEditorState;
using HR.Module.Info;

namespace HR.Module.Peixun
{
    /// <summary>
    /// DefaultProperty makes NO the value that stands for a record in captions and lookup editors.
    /// </summary>
    [CustomAttribute("Caption", "培训需求")]
    [NavigationItem("人力资源")]
    [DefaultProperty("NO")]
    [DefaultClassOptions]
    public class Xuqiu : BaseObject
    {
        public Xuqiu(Session session)
            : base(session)
        {
        }

        [CustomAttribute("Caption", "编号")]
        public string NO
        {
            get { return GetPropertyValue<string>("NO"); }
            set { SetPropertyValue<string>("NO", value); }
        }

        [CustomAttribute("Caption", "标题")]
        public string Title
        {
            get { return GetPropertyValue<string>("Title"); }
            set { SetPropertyValue<string>("Title", value); }
        }

        /// <summary>
        /// A reference to a department record; any department can be chosen, as no data-source
        /// filter narrows the lookup.
        /// </summary>
        [CustomAttribute("Caption", "需求部门")]
        public Bumen Bumen
        {
            get { return GetPropertyValue<Bumen>("Bumen"); }
            set { SetPropertyValue<Bumen>("Bumen", value); }
        }

        [CustomAttribute("Caption", "开始日期")]
        public DateTime KaishiRiqi
        {
            get { return GetPropertyValue<DateTime>("KaishiRiqi"); }
            set { SetPropertyValue<DateTime>("KaishiRiqi", value); }
        }

       
         /// <summary>
         /// No rule compares this with KaishiRiqi, so an end date before the start date still
         /// saves.
         /// </summary>
         [CustomAttribute("Caption", "结束日期")]
        public DateTime JieshuRiqi
        {
            get { return GetPropertyValue<DateTime>("JieshuRiqi"); }
            set { SetPropertyValue<DateTime>("JieshuRiqi", value); }
        }

         /// <summary>
         /// Free text, not worked out from KaishiRiqi and JieshuRiqi, so a value such as three days
         /// stays exactly as typed.
         /// </summary>
         [CustomAttribute("Caption", "计划时长")]
        public string JihuaShichang
        {
            get { return GetPropertyValue<string>("JihuaShichang"); }
            set { SetPropertyValue<string>("JihuaShichang", value); }
        }


         [CustomAttribute("Caption", "培训对象")]
         public string Duixiang
         {
             get { return GetPropertyValue<string>("Duixiang"); }
             set { SetPropertyValue<string>("Duixiang", value); }
         }


         [CustomAttribute("Caption", "培训目的")]
         public string Mudi
         {
             get { return GetPropertyValue<string>("Mudi"); }
             set { SetPropertyValue<string>("Mudi", value); }
         }


        /// <summary>
        /// Stored as a decimal but edited with mask d, which takes whole digits only in the editor.
        /// </summary>
        [CustomAttribute("Caption", "计划人数")]
        [CustomAttribute("EditMask", "d")]
        public decimal Renshu
        {
            get { return GetPropertyValue<decimal>("Renshu"); }
            set { SetPropertyValue<decimal>("Renshu", value); }
        }

        /// <summary>
        /// Planned cost, with no edit mask; nothing derives it from Renshu.
        /// </summary>
        [CustomAttribute("Caption", "计划费用")]
        public decimal Amount
        {
            get { return GetPropertyValue<decimal>("Amount"); }
            set { SetPropertyValue<decimal>("Amount", value); }
        }

        [CustomAttribute("Caption", "培训地点")]
        public string Didian
        {
            get { return GetPropertyValue<string>("Didian"); }
            set { SetPropertyValue<string>("Didian", value); }
        }

        /// <summary>
        /// Changing the status doesn't stamp ZhuangtaiRiqi; the date is set on its own.
        /// </summary>
        [CustomAttribute("Caption", "需求状态")]
        public XuqiuZhuangtai Zhuangtai
        {
            get { return GetPropertyValue<XuqiuZhuangtai>("Zhuangtai"); }
            set { SetPropertyValue<XuqiuZhuangtai>("Zhuangtai", value); }
        }

        [CustomAttribute("Caption", "状态日期")]
        public DateTime ZhuangtaiRiqi
        {
            get { return GetPropertyValue<DateTime>("ZhuangtaiRiqi"); }
            set { SetPropertyValue<DateTime>("ZhuangtaiRiqi", value); }
        }


        [CustomAttribute("Caption", "培训内容")]
        public string Neirong
        {
            get { return GetPropertyValue<string>("Neirong"); }
            set { SetPropertyValue<string>("Neirong", value); }
        }

        [CustomAttribute("Caption", "备注信息")]
        public string Beizhu
        {
            get { return GetPropertyValue<string>("Beizhu"); }
            set { SetPropertyValue<string>("Beizhu", value); }
        }
    }
}
