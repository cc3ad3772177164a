using System;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Renshi;

namespace HR.Module.Melviria
{
    [DefaultClassOptions]
    [NavigationItem("招聘管理")]
    [Custom("Caption", "工作经历")]
    public class GongzuoJingli : BaseObject
    {
        public GongzuoJingli(Session session) : base(session) { }

        [Custom("Caption", "员工姓名")]
        [Association("FK_Yuangong_GongzuoJingliMX")]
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

        [Custom("Caption", "工作单位")]
        public string Danwei
        {
            get { return GetPropertyValue<string>("Danwei"); }
            set { SetPropertyValue<string>("Danwei", value); }
        }

        [Custom("Caption", "职位")]
        public string Zhiwei
        {
            get { return GetPropertyValue<string>("Zhiwei"); }
            set { SetPropertyValue<string>("Zhiwei", value); }
        }

        [Custom("Caption", "工作描述")]
        public string Miaoshu
        {
            get { return GetPropertyValue<string>("Miaoshu"); }
            set { SetPropertyValue<string>("Miaoshu", value); }
        }
    }
}
