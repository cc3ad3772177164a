/*
 * Persists two application settings through XPO's named property storage: the date from which the
 * next import of applicant résumés starts, and whether the next click in the left navigation menu
 * opens the web page directly.
 */
using System;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace HR.Module.Misc
{
    // The one settings record, created by the module updater.
    [Custom("Caption", "系统设置")]
    public class Config : BaseObject
    {
        public Config(Session session) : base(session) { }

        [Custom("Caption", "下次导入应聘简历的开始日期")]
        public DateTime LatestYingpinJianliTime
        {
            get { return GetPropertyValue<DateTime>("LatestYingpinJianliTime"); }
            set { SetPropertyValue<DateTime>("LatestYingpinJianliTime", value); }
        }

        [Custom("Caption", "下次点击左边导航菜单直接打开网页")]
        public bool ZhijieDakaiFabuZhaopin
        {
            get { return GetPropertyValue<bool>("ZhijieDakaiFabuZhaopin"); }
            set { SetPropertyValue<bool>("ZhijieDakaiFabuZhaopin", value); }
        }
    }
}
