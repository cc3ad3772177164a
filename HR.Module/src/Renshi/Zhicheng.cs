/*
 * Persistent professional-title record (职称) kept as a child of one Yuangong through the
 * FK_Yuangong_ZhichengMX association and listed under the 人事资料 navigation group. It stores the
 * title's series and qualification category as references to lookup objects, and the certificate
 * and issuing details as text and dates. The 综合评价 region adds exemption and pass data for
 * foreign-language, computer and professional-skill exams, plus two planned promotion steps. Every
 * property goes through XPO's GetPropertyValue and SetPropertyValue under a key equal to its name,
 * and no rule links one field to another.
 */
using System;
using DevExpress.Xpo;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Validation;
using DevExpress.Data.Filtering;
using System.ComponentModel;
using Goodjob.Software.ServiceLayer;


namespace HR.Module.Renshi
{
    /// <summary>
    /// 职称
    /// </summary>
    [DevExpress.Xpo.CustomAttribute("Caption", "员工职称")]
   
    [DevExpress.Persistent.Base.DefaultClassOptions]
    [DevExpress.Persistent.Base.NavigationItem("人事资料")]
    [DefaultProperty("ZhichengZigeLeibie")]   
    public class Zhicheng : DevExpress.Persistent.BaseImpl.BaseObject
    {
        /// <summary>
        /// The record belongs to the XPO session passed in and is saved when that session commits.
        /// </summary>
        public Zhicheng(DevExpress.Xpo.Session session) : base(session) { }

        /// <summary>
        /// XPO matches this reference with the Yuangong collection that carries the same
        /// association name. Assigning an employee therefore also adds the title to that employee's
        /// list, and the name must match on both sides.
        /// </summary>
        [DevExpress.Xpo.AssociationAttribute("FK_Yuangong_ZhichengMX")]
        [DevExpress.Xpo.CustomAttribute("Caption", "员工姓名")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "职称系别")]
        public HR.Module.Info.ZhichengXibie ZhichengXibie
        {
            get { return GetPropertyValue<HR.Module.Info.ZhichengXibie>("ZhichengXibie"); }
            set { SetPropertyValue<HR.Module.Info.ZhichengXibie>("ZhichengXibie", value); }
        }
        /// <summary>
        /// Qualification category is the DefaultProperty, so lookups and the employee's title list
        /// show this reference's display text for the record.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "资格类别")]
        public HR.Module.Info.ZhichengZigeLeibie ZhichengZigeLeibie
        {
            get { return GetPropertyValue<HR.Module.Info.ZhichengZigeLeibie>("ZhichengZigeLeibie"); }
            set { SetPropertyValue<HR.Module.Info.ZhichengZigeLeibie>("ZhichengZigeLeibie", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "评审机关")]
        public string PingshenJiguan
        {
            get { return GetPropertyValue<string>("PingshenJiguan"); }
            set { SetPropertyValue<string>("PingshenJiguan", value);}
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "证书编号")]
        public string ZhengshuBianhao
        {
            get { return GetPropertyValue<string>("ZhengshuBianhao"); }
            set { SetPropertyValue<string>("ZhengshuBianhao", value); }
        }
        /// <summary>
        /// Grant date and the other DateTime fields here are non-nullable, so a date that was never
        /// entered is held as DateTime.MinValue rather than empty.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "授予日期")]
        public DateTime ShouyuRiqi
        {
            get { return GetPropertyValue<DateTime>("ShouyuRiqi"); }
            set { SetPropertyValue<DateTime>("ShouyuRiqi", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "发证机关")]
        public string FazhengJiguan
        {
            get { return GetPropertyValue<string>("FazhengJiguan"); }
            set { SetPropertyValue<string>("FazhengJiguan", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "证书工作单位")]
        public string ZhengshuGongzuoDanwei
        {
            get { return GetPropertyValue<string>("ZhengshuGongzuoDanwei"); }
            set { SetPropertyValue<string>("ZhengshuGongzuoDanwei", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "备注信息")]
        public string Beizhu
        {
            get { return GetPropertyValue<string>("Beizhu"); }
            set { SetPropertyValue<string>("Beizhu", value); }
        }
        #region 综合评价
        /// <summary>
        /// The exemption flag and its reason are independent. Setting the flag neither requires a
        /// reason nor clears the pass date, level or subject below, and it disables no editor. The
        /// computer and professional-skill groups follow the same pattern.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "外语是否免考")]
        public bool MiankaoWaiyu
        {
            get { return GetPropertyValue<bool>("MiankaoWaiyu"); }
            set { SetPropertyValue<bool>("MiankaoWaiyu", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "外语免考原因")]
        public string WaiyuMiankaoYuanyin
        {
            get { return GetPropertyValue<string>("WaiyuMiankaoYuanyin"); }
            set { SetPropertyValue<string>("WaiyuMiankaoYuanyin", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "外语通过日期")]
        public DateTime WaiyuTongguoRiqi
        {
            get { return GetPropertyValue<DateTime>("WaiyuTongguoRiqi"); }
            set { SetPropertyValue<DateTime>("WaiyuTongguoRiqi", value); }
        }
        /// <summary>
        /// Language, level and subject are references to separate lookup types rather than free
        /// text, so only existing records of those types can be chosen.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "外语语种")]
        public HR.Module.Info.WaiyuYuzhong WaiyuYuzhong
        {
            get { return GetPropertyValue<HR.Module.Info.WaiyuYuzhong>("WaiyuYuzhong"); }
            set { SetPropertyValue<HR.Module.Info.WaiyuYuzhong>("WaiyuYuzhong", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "外语级别")]
        public HR.Module.Info.WaiyuChengji WaiyuChengji
        {
            get { return GetPropertyValue<HR.Module.Info.WaiyuChengji>("WaiyuChengji"); }
            set { SetPropertyValue<HR.Module.Info.WaiyuChengji>("WaiyuChengji", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "外语专业")]
        public HR.Module.Info.WaiyuZhuanye WaiyuZhuanye
        {
            get { return GetPropertyValue<HR.Module.Info.WaiyuZhuanye>("WaiyuZhuanye"); }
            set { SetPropertyValue<HR.Module.Info.WaiyuZhuanye>("WaiyuZhuanye", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "外语备注")]
        public string WaiyuBeizhu
        {
            get { return GetPropertyValue<string>("WaiyuBeizhu"); }
            set { SetPropertyValue<string>("WaiyuBeizhu", value); }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "计算机是否免考")]
        public bool MiankaoJisuanji
        {
            get { return GetPropertyValue<bool>("MiankaoJisuanji"); }
            set { SetPropertyValue<bool>("MiankaoJisuanji", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "计算机免考原因")]
        public string JisuanjiMiankaoYuanyin
        {
            get { return GetPropertyValue<string>("JisuanjiMiankaoYuanyin"); }
            set { SetPropertyValue<string>("JisuanjiMiankaoYuanyin", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "计算机通过日期")]
        public DateTime JisuanjiTongguoRiqi
        {
            get { return GetPropertyValue<DateTime>("JisuanjiTongguoRiqi"); }
            set { SetPropertyValue<DateTime>("JisuanjiTongguoRiqi", value); }
        }
        /// <summary>
        /// The string key repeats the property name JisuanjiuBeizhu exactly, as ZhuanyeJishuuBeizhu
        /// does below, so the name and the key must be changed together.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "计算机备注")]
        public string JisuanjiuBeizhu
        {
            get { return GetPropertyValue<string>("JisuanjiuBeizhu"); }
            set { SetPropertyValue<string>("JisuanjiuBeizhu", value); }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "专业技术是否免考")]
        public bool MiankaoZhuanyeJishu
        {
            get { return GetPropertyValue<bool>("MiankaoZhuanyeJishu"); }
            set { SetPropertyValue<bool>("MiankaoZhuanyeJishu", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "专业技术免考原因")]
        public string ZhuanyeJishuMiankaoYuanyin
        {
            get { return GetPropertyValue<string>("ZhuanyeJishuMiankaoYuanyin"); }
            set { SetPropertyValue<string>("ZhuanyeJishuMiankaoYuanyin", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "专业技术通过日期")]
        public DateTime ZhuanyeJishuTongguoRiqi
        {
            get { return GetPropertyValue<DateTime>("ZhuanyeJishuTongguoRiqi"); }
            set { SetPropertyValue<DateTime>("ZhuanyeJishuTongguoRiqi", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "专业备注")]
        public string ZhuanyeJishuuBeizhu
        {
            get { return GetPropertyValue<string>("ZhuanyeJishuuBeizhu"); }
            set { SetPropertyValue<string>("ZhuanyeJishuuBeizhu", value); }
        }

        /// <summary>
        /// Promotion level 1 uses the same ZhichengZigeLeibie type as the current qualification
        /// category. The short Info prefix resolves to HR.Module.Info from inside HR.Module.Renshi,
        /// matching the getter and setter.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "晋升级别1")]
        public Info.ZhichengZigeLeibie JinshengJibie1
        {
            get { return GetPropertyValue<HR.Module.Info.ZhichengZigeLeibie>("JinshengJibie1"); }
            set { SetPropertyValue<HR.Module.Info.ZhichengZigeLeibie>("JinshengJibie1", value); }
        }
        /// <summary>
        /// The two level/date pairs are separate fields with no ordering rule. ShenbaoShijian2 may
        /// be earlier than ShenbaoShijian1, and either may be left at DateTime.MinValue.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "申报时间1")]
        public DateTime ShenbaoShijian1
        {
            get { return GetPropertyValue<DateTime>("ShenbaoShijian1"); }
            set { SetPropertyValue<DateTime>("ShenbaoShijian1", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "晋升级别2")]
        public HR.Module.Info.ZhichengZigeLeibie JinshengJibie2
        {
            get { return GetPropertyValue<HR.Module.Info.ZhichengZigeLeibie>("JinshengJibie2"); }
            set { SetPropertyValue<HR.Module.Info.ZhichengZigeLeibie>("JinshengJibie2", value); }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "申报时间2")]
        public DateTime ShenbaoShijian2
        {
            get { return GetPropertyValue<DateTime>("ShenbaoShijian2"); }
            set { SetPropertyValue<DateTime>("ShenbaoShijian2", value); }
        }
        #endregion 综合评价

    }
}
