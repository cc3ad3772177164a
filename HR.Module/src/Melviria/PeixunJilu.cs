/*
 * Stores training rows tied to a Yuangong and fills them from the job site's résumé data.
 * ImportPeixunJilu takes the list that MelviriaHelper returns for the given myUserID and jianliKu
 * and turns each entry into one row for the given Yuangong. For each entry it looks up or adds a
 * PeixunZuzhi by Name and commits after every row. The import never sets PeixunLeixin or
 * PeixunXiaoguo, so they stay null.
 */
using System;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Data.Filtering;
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

        /// <summary>
        /// XPO pairs this reference with the Yuangong end by the association name, so the name must
        /// match there.
        /// </summary>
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

        // One row per training the site's résumé lists; an unknown organiser joins the PeixunZuzhi list.
        public static void ImportPeixunJilu(ObjectSpace os, Yuangong yg, int myUserID, int jianliKu)
        {
            var ts = MelviriaHelper.GetTrainingInfoList(myUserID, os, jianliKu);
            // A null list ends the import before anything is created or committed.
            if (ts == null) return;
            foreach (var t in ts)
            {
                PeixunJilu obj = os.CreateObject<PeixunJilu>();
                obj.Yuangong = yg;
                // Dates go through Convert.ToDateTime: null gives DateTime.MinValue, and an
                // unreadable value throws, leaving earlier rows committed.
                obj.KaishiRiqi = Convert.ToDateTime(t.BeginDate);
                // "至今" marks training still under way, so its end becomes the import moment rather
                // than a date from the site.
                obj.JieshuRiqi = t.EndDateName == "至今" ? DateTime.Now : Convert.ToDateTime(t.EndDate);
                obj.Kecheng = t.CourseName;
                // An empty or null OrganName leaves PeixunZuzhi null instead of adding an
                // organiser with no name.
                if (!string.IsNullOrEmpty(t.OrganName))
                {
                    // The lookup matches Name exactly. Because each row is committed before the
                    // next, an organiser added for one row is already in the database when a later
                    // row looks for the same name, so it is added only once.
                    PeixunZuzhi zz = os.FindObject<PeixunZuzhi>(CriteriaOperator.Parse("Name = ?", t.OrganName));
                    if (zz == null)
                    {
                        zz = os.CreateObject<PeixunZuzhi>();
                        zz.Name = t.OrganName;
                        zz.Save();
                    }
                    obj.PeixunZuzhi = zz;
                }
                obj.Zhengshu = t.Certificate;
                obj.Miaoshu = t.TrainingMemo;
                obj.Save();
                // This commit also saves any new PeixunZuzhi, since it sits in the same
                // ObjectSpace.
                os.CommitChanges();
            }
        }
    }
}
