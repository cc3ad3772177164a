/*
 * Stores work-history rows tied to a Yuangong and fills them from the job site's résumé data.
 * ImportGongzuoJingli takes the list that MelviriaHelper returns for the given myUserID and
 * jianliKu and turns each entry into one row for the given Yuangong. It works in the ObjectSpace
 * passed in, so the caller's pending changes in that space are committed with the first row.
 */
using System;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using HR.Module.Renshi;

namespace HR.Module.Melviria
{
    [DefaultClassOptions]
    [NavigationItem("招聘管理")]
    [Custom("Caption", "工作经历")]
    public class GongzuoJingli : BaseObject
    {
        public GongzuoJingli(Session session) : base(session) { }

        /// <summary>
        /// XPO matches this reference with the Yuangong end by the association name, so the name
        /// must stay identical on both sides.
        /// </summary>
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

        // One row per job the site's résumé lists, each committed as XuexiJingli's rows are.
        public static void ImportGongzuoJingli(ObjectSpace os, Yuangong yg, int myUserID, int jianliKu)
        {
            // A null list ends the import with nothing created, and an empty list does the same
            // because the loop never runs.
            var ws = MelviriaHelper.GetWorkExpInfoList(myUserID, os, jianliKu);
            if (ws == null) return;
            foreach (var w in ws)
            {
                GongzuoJingli obj = os.CreateObject<GongzuoJingli>();
                obj.Yuangong = yg;
                // A null BeginDate gives DateTime.MinValue. A value that Convert.ToDateTime cannot
                // read throws, and rows committed before it stay saved.
                obj.KaishiRiqi = Convert.ToDateTime(w.BeginDate);
                // A job still current, marked "至今", gets the import moment as its end. For
                // example, an import run today stores today's date and time, not a date from the
                // site.
                obj.JieshuRiqi = w.EndDateName == "至今" ? DateTime.Now : Convert.ToDateTime(w.EndDate);
                obj.Danwei = w.CompanyName;
                obj.Zhiwei = w.PosName;
                obj.Miaoshu = w.WorkMemo;
                obj.Save();
                os.CommitChanges();
            }
        }
    }
}
