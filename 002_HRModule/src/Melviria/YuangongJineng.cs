using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Info;
using HR.Module.Renshi;

namespace HR.Module.Melviria
{
    [DefaultClassOptions]
    [NavigationItem("招聘管理")]
    [Custom("Caption", "员工技能")]
    public class YuangongJineng : BaseObject
    {
        public YuangongJineng(Session session) : base(session) { }

        [Custom("Caption", "员工姓名")]
        [Association("FK_Yuangong_YuangongJinengMX")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [Custom("Caption", "技能")]
        public Jineng Jineng
        {
            get { return GetPropertyValue<Jineng>("Jineng"); }
            set { SetPropertyValue<Jineng>("Jineng", value); }
        }

        [Custom("Caption", "取得方式")]
        public JinengQudeFangshi JinengQudeFangshi
        {
            get { return GetPropertyValue<JinengQudeFangshi>("JinengQudeFangshi"); }
            set { SetPropertyValue<JinengQudeFangshi>("JinengQudeFangshi", value); }
        }

        [Custom("Caption", "技能描述")]
        public string Miaoshu
        {
            get { return GetPropertyValue<string>("Miaoshu"); }
            set { SetPropertyValue<string>("Miaoshu", value); }
        }
    }
}
