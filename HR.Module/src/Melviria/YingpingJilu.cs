/*
 * Keeps one follow-up note on a Jianli: when it happened, which Yuangong followed up and what was
 * recorded. The Jianli reference is one end of the FK_Jianli_YingpingJiluMX association.
 * GenzongYuangong is a plain reference with no paired collection.
 */
using System;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Renshi;

namespace HR.Module.Melviria
{
    [DefaultClassOptions]
    [NavigationItem("招聘管理")]
    [Custom("Caption", "应聘记录")]
    public class YingpingJilu : BaseObject
    {
        public YingpingJilu(Session session) : base(session) { }

        [Custom("Caption", "简历")]
        [Association("FK_Jianli_YingpingJiluMX")]
        public Jianli Jianli
        {
            get { return GetPropertyValue<Jianli>("Jianli"); }
            set { SetPropertyValue<Jianli>("Jianli", value); }
        }

        /// <summary>
        /// GenzongRiqi is non-nullable, so a date never set reads DateTime.MinValue.
        /// </summary>
        [Custom("Caption", "跟踪日期")]
        public DateTime GenzongRiqi
        {
            get { return GetPropertyValue<DateTime>("GenzongRiqi"); }
            set { SetPropertyValue<DateTime>("GenzongRiqi", value); }
        }

        [Custom("Caption", "跟踪人")]
        public Yuangong GenzongYuangong
        {
            get { return GetPropertyValue<Yuangong>("GenzongYuangong"); }
            set { SetPropertyValue<Yuangong>("GenzongYuangong", value); }
        }

        [Custom("Caption", "跟踪内容")]
        public string Neirong
        {
            get { return GetPropertyValue<string>("Neirong"); }
            set { SetPropertyValue<string>("Neirong", value); }
        }
    }
}
