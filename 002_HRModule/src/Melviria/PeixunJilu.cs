using System;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Info;
using HR.Module.Renshi;

namespace HR.Module.Melviria
{
    [DefaultClassOptions]
    [NavigationItem("招聘管理")]
    [Custom("Caption", "培训记录")]
    public class PeixunJilu : BaseObject
    {
        public PeixunJilu(Session session) : base(session) { }

        [Custom("Caption", "员工姓名")]
        [Association("FK_Yuangong_PeixunJiluMX")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [Custom("Caption", "开始日期")]
        public DateTime KaishiRiqi
        {
            get { return GetPropertyValue<DateTime>("KaishiRiqi"); }
            set { SetPropertyValue<DateTime>("KaishiRiqi", value); }
        }

        [Custom("Caption", "结束日期")]
        public DateTime JieshuRiqi
        {
            get { return GetPropertyValue<DateTime>("JieshuRiqi"); }
            set { SetPropertyValue<DateTime>("JieshuRiqi", value); }
        }

        [Custom("Caption", "培训课程")]
        public string Kecheng
        {
            get { return GetPropertyValue<string>("Kecheng"); }
            set { SetPropertyValue<string>("Kecheng", value); }
        }

        [Custom("Caption", "培训类型")]
        public PeixunLeixin PeixunLeixin
        {
            get { return GetPropertyValue<PeixunLeixin>("PeixunLeixin"); }
            set { SetPropertyValue<PeixunLeixin>("PeixunLeixin", value); }
        }

        [Custom("Caption", "培训组织")]
        public PeixunZuzhi PeixunZuzhi
        {
            get { return GetPropertyValue<PeixunZuzhi>("PeixunZuzhi"); }
            set { SetPropertyValue<PeixunZuzhi>("PeixunZuzhi", value); }
        }

        [Custom("Caption", "培训效果")]
        public PeixunXiaoguo PeixunXiaoguo
        {
            get { return GetPropertyValue<PeixunXiaoguo>("PeixunXiaoguo"); }
            set { SetPropertyValue<PeixunXiaoguo>("PeixunXiaoguo", value); }
        }

        [Custom("Caption", "所获证书")]
        public string Zhengshu
        {
            get { return GetPropertyValue<string>("Zhengshu"); }
            set { SetPropertyValue<string>("Zhengshu", value); }
        }

        [Custom("Caption", "培训描述")]
        public string Miaoshu
        {
            get { return GetPropertyValue<string>("Miaoshu"); }
            set { SetPropertyValue<string>("Miaoshu", value); }
        }
    }
}
