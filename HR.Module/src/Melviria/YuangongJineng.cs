/*
 * Stores skill rows tied to a Yuangong and creates one from the job site's résumé data.
 * ImportYuangongJineng asks MelviriaHelper for a single skill entry and looks up or adds the
 * matching Jineng and JinengQudeFangshi by Name. It then fills the row and commits once at the
 * end. Unlike the work and training imports, it makes at most one row per call.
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
    [Custom("Caption", "员工技能")]
    public class YuangongJineng : BaseObject
    {
        public YuangongJineng(Session session) : base(session) { }

        /// <summary>
        /// XPO pairs this reference with the Yuangong end by the association name, so the name must
        /// match on both sides.
        /// </summary>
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

        [Custom("Caption", "掌握程度")]
        public string Chengdu
        {
            get { return GetPropertyValue<string>("Chengdu"); }
            set { SetPropertyValue<string>("Chengdu", value); }
        }

        [Custom("Caption", "取得日期")]
        public DateTime QudeRiqi
        {
            get { return GetPropertyValue<DateTime>("QudeRiqi"); }
            set { SetPropertyValue<DateTime>("QudeRiqi", value); }
        }

        [Custom("Caption", "技能描述")]
        public string Miaoshu
        {
            get { return GetPropertyValue<string>("Miaoshu"); }
            set { SetPropertyValue<string>("Miaoshu", value); }
        }

        // The site's résumé holds one skill; its name and way of getting it are found or added by Name.
        public static void ImportYuangongJineng(ObjectSpace os, Yuangong yg, int myUserID, int jianliKu)
        {
            var s = MelviriaHelper.GetSkillInfo(myUserID, os, jianliKu);
            // No entry, or an empty SkillName, returns before anything is created, so no row
            // without a skill is saved.
            if (s == null || string.IsNullOrEmpty(s.SkillName)) return;
            YuangongJineng obj = os.CreateObject<YuangongJineng>();
            obj.Yuangong = yg;
            // Matching is on the exact Name. Because this import commits any Jineng it adds, a
            // later call with the same name finds the stored one.
            Jineng jn = os.FindObject<Jineng>(CriteriaOperator.Parse("Name = ?", s.SkillName));
            if (jn == null)
            {
                jn = os.CreateObject<Jineng>();
                jn.Name = s.SkillName;
                jn.Save();
            }
            obj.Jineng = jn;
            // An empty or null GetWayName leaves JinengQudeFangshi null rather than adding an
            // entry with no name.
            if (!string.IsNullOrEmpty(s.GetWayName))
            {
                JinengQudeFangshi fs = os.FindObject<JinengQudeFangshi>(CriteriaOperator.Parse("Name = ?", s.GetWayName));
                if (fs == null)
                {
                    fs = os.CreateObject<JinengQudeFangshi>();
                    fs.Name = s.GetWayName;
                    fs.Save();
                }
                obj.JinengQudeFangshi = fs;
            }
            obj.Chengdu = s.SkillLevel;
            // Convert.ToDateTime runs before the commit. A null GetDate gives DateTime.MinValue,
            // and an unreadable one throws with nothing from this call committed.
            obj.QudeRiqi = Convert.ToDateTime(s.GetDate);
            obj.Miaoshu = s.SkillMemo;
            obj.Save();
            // One commit saves the row and any Jineng or JinengQudeFangshi added above, together
            // with anything else pending in os.
            os.CommitChanges();
        }
    }
}
