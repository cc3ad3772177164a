using System;
using System.Linq;
using DevExpress.Data.Filtering;
using HR.Module;
using HR.Module.Info;
using HR.Module.Melviria;
using HR.Module.Renshi;
using Xunit;

namespace HR.Tests.Module
{
    public class MelviriaTests : ModuleTest
    {
        /// <summary>
        /// Entries exist for MyUserID 5001 and 5002 only; both carry Kind 1 and DateID 1.
        /// </summary>
        const string Entries =
            "<Entry ID='1' Kind='1' MyUserID='5001' DateID='1' ImportDate='2026-11-28T09:30:00' PosName='会计' MemFlag='0' />" +
            "<Entry ID='2' Kind='1' MyUserID='5002' DateID='1' ImportDate='2026-11-29T09:30:00' PosName='出纳' MemFlag='0' />";
        /// <summary>
        /// 5001 has every section, with two educations and two jobs, of which the later-begun ones
        /// have no EndDate and show an open end name. 5002 and 5003 have only a Base element, and
        /// 5003 has no matching entry.
        /// </summary>
        const string Resumes =
            "<Resume MyUserID='5001' DateID='1'>" +
            "<Base PerName='张敏' SexCN='女' NationalityName='汉族' Birthday='1994-03-16' CardNum='440301199403161248' MaritalName='已婚' Hometown='湖南长沙' Location='深圳市福田区' DegreeName='本科' />" +
            "<Contact ContactPhone='0755-83216650' MobileNum='13823156677' Email='zm@mail.test' ZipCode='518000' IMNum='285566120' />" +
            "<Education SchoolName='深圳大学' Speciality='审计' BeginDate='2022-09-01' EndDateName='至今' DegreeName='硕士' />" +
            "<Education SchoolName='湖南大学' Speciality='会计学' BeginDate='2012-09-01' EndDate='2016-07-01' EndDateName='2016-07' DegreeName='本科' />" +
            "<WorkExp CompanyName='信达会计师事务所' PosName='审计助理' BeginDate='2016-07-15' EndDate='2019-03-31' EndDateName='2019-03' />" +
            "<WorkExp CompanyName='联创科技' PosName='会计' BeginDate='2019-04-01' EndDateName='至今' WorkMemo='总账' />" +
            "<Training CourseName='中级会计实务' OrganName='财会培训中心' BeginDate='2020-03-01' EndDate='2020-06-30' EndDateName='2020-06' Certificate='中级会计师' />" +
            "<Skill SkillName='用友U8' SkillLevel='熟练' GetWayName='工作实践' GetDate='2017-01-01' />" +
            "</Resume>" +
            "<Resume MyUserID='5002' DateID='1'><Base PerName='刘洋' SexCN='男' /></Resume>" +
            "<Resume MyUserID='5003' DateID='1'><Base PerName='王磊' SexCN='男' /></Resume>";

        /// <summary>
        /// The site knows member hr, but no account is stored in the program. Login therefore
        /// answers 3, a value the site's UserLogin never returns, and the session stays signed out.
        /// </summary>
        [Fact]
        public void Login_answers_3_while_the_account_is_not_set()
        {
            Site("<Member MemID='7' Login='hr' Password='pw' Key='K1' />");
            var os = Start();
            Assert.Equal(3, MelviriaHelper.Login(os));
            Assert.False(MelviriaHelper.IsLoggedIn(os));
        }

        [Fact]
        public void Login_signs_in_with_the_stored_account_and_fails_with_a_wrong_password()
        {
            var os = SignedIn("");
            Assert.Equal(1, MelviriaHelper.Login(os));
            Assert.True(MelviriaHelper.IsLoggedIn(os));

            // The change is not committed; Login is expected to see it through the same object
            // space and get 0 from the site's password check.
            MelviriaZhanghao.GetMelviriaZhanghao(os).Password = "wrong";
            Assert.Equal(0, MelviriaHelper.Login(os));
            Assert.False(MelviriaHelper.IsLoggedIn(os));
        }

        /// <summary>
        /// Both CallingName and CompanyIntroduction are 600 characters long; an empty result string
        /// means success, and the space from Space() shows the saved record.
        /// </summary>
        [Fact]
        public void QiyeXinxi_is_filled_from_the_site_and_cut_at_500()
        {
            string longText = new string('长', 600);
            var os = SignedIn("<Company MemName='深圳明达电子有限公司' LicenceNumber='440301102938475' Address='南山区' ContactPerson='陈建国' " +
                "ProperityName='有限责任公司' RegisterFundName='500万元' CallingName='" + longText + "' RegisterDate='2008-05-12' FoundDate='2008-03-01' " +
                "HomePage='www.mingda.test' CompanyIntroduction='" + longText + "' ContactTel='0755-26881100' />");
            Assert.Equal("", QiyeXinxi.UpdateQiyeXinxi(os));

            var q = QiyeXinxi.GetQiyeXinxi(Space());
            Assert.Equal("深圳明达电子有限公司", q.Name);
            Assert.Equal("陈建国", q.Faren);
            Assert.Equal("500万元", q.ZucheZibenFanwei);
            // No attribute of the company feeds this field, so it stays null.
            Assert.Null(q.ShishouZibenFanwei);
            Assert.Equal(new DateTime(2008, 5, 12), q.ChengliRiqi);
            // Each 600-character text is cut to 500 characters.
            Assert.Equal(500, q.JingyinFawei.Length);
            Assert.Equal(500, q.GongsiJianjie.Length);
            Assert.Equal("0755-26881100", q.GongsiDianhua);
        }

        /// <summary>
        /// The asserts pair each User attribute with its field: service staff name and phone, fax,
        /// hotline and switchboard number; the update time is stamped with the current time.
        /// </summary>
        [Fact]
        public void LianxiMelviria_is_updated_from_the_site()
        {
            var os = SignedIn("<User ServiceSalerName='王丽' ServiceSalerPhone='0755-26881201' Fax='0755-26881299' HotPhone='400-880-6600' HomePhone='0755-26881200' />");
            Assert.Equal("", LianxiMelviria.UpdateLianxiMelviria(os));

            var l = LianxiMelviria.GetLianxiMelviria(Space());
            Assert.Equal("王丽", l.KehuZhuanyuan);
            Assert.Equal("0755-26881201", l.ZhixianDianhua);
            Assert.Equal("0755-26881299", l.Chuanzhen);
            Assert.Equal("400-880-6600", l.TongyiTouSuRexian);
            Assert.Equal("0755-26881200", l.ZongjiHaoma);
            // Allows a minute between the stamp and this check.
            Assert.True(l.GengxinShijian > DateTime.Now.AddMinutes(-1));
        }

        /// <summary>
        /// Imports résumé 5001 from library 1. Gender comes from SexCN, nation and degree become
        /// lookup objects, the mobile number comes from MobileNum, and the source is a fixed
        /// recruiting-source name.
        /// </summary>
        [Fact]
        public void Jianli_is_imported_from_the_site()
        {
            var os = SignedIn(Entries, Resumes);
            Assert.Equal("", Jianli.ImportJianli(os, 5001, 1));

            var s = Space();
            var j = s.FindObject<Jianli>(null);
            Assert.Equal("张敏", j.Xingming);
            Assert.Equal(Gender.Female, j.Gender);
            Assert.Equal("汉族", j.Minzu.Name);
            Assert.Equal("本科", j.Xueli.Name);
            Assert.Equal("13823156677", j.Shouji);
            Assert.Equal("俊才网", j.ZhaopinLaiyuan.Name);
            // The site's MyUserID is stored as text and the library number as an int, tying the
            // record back to the site.
            Assert.Equal("5001", j.MelviriaJianliNO);
            Assert.Equal(1, j.JianliKu);
        }

        /// <summary>
        /// 5002 has a base section but no Contact, and 5003 has no entry. Each import returns a
        /// message saying that contact details, or for 5003 basic details, could not be got, and
        /// neither leaves a Jianli behind.
        /// </summary>
        [Fact]
        public void Jianli_import_reports_what_the_site_withholds()
        {
            var os = SignedIn(Entries, Resumes);
            Assert.Equal("无法获取联系信息", Jianli.ImportJianli(os, 5002, 1));
            Assert.Equal("无法获取基本资料", Jianli.ImportJianli(os, 5003, 1));
            Assert.Equal(0, Space().GetObjectsCount(typeof(Jianli), null));
        }

        /// <summary>
        /// A Jianli saved in one space is converted in another with source 0; the test commits os2
        /// itself afterwards, and the hire date comes out as today.
        /// </summary>
        [Fact]
        public void A_hand_entered_Jianli_becomes_an_employee()
        {
            var os = Start();
            var j = os.CreateObject<Jianli>();
            j.Xingming = "陈晨";
            j.Gender = Gender.Male;
            j.Shouji = "13900001111";
            j.BiyeYuanxiao = "中山大学";
            j.Xueli = os.CreateObject<Xueli>();
            j.Xueli.Name = "本科";
            os.CommitChanges();

            var os2 = Space();
            // The Jianli belongs to the first space, while os2 receives the new employee.
            Assert.Equal("", Jianli.ImportToYuangong(j, os2, 0));
            os2.CommitChanges();
            var y = Space().FindObject<Yuangong>(null);
            Assert.Equal("陈晨", y.Name);
            Assert.Equal(Gender.Male, y.Gender);
            Assert.Equal("13900001111", y.Shouji);
            Assert.Equal("中山大学", y.Xuexiao);
            Assert.Equal("本科", y.Xueli.Name);
            Assert.Equal(DateTime.Now.Date, y.RuzhiRiqi);
        }

        /// <summary>
        /// With source 1 the conversion goes through the site for résumé 5001; the test commits
        /// nothing, yet a fresh space finds the employee with the site number carried over.
        /// </summary>
        [Fact]
        public void A_site_Jianli_becomes_an_employee_through_the_site()
        {
            var os = SignedIn(Entries, Resumes);
            Jianli.ImportJianli(os, 5001, 1);
            var j = os.FindObject<Jianli>(null);
            Assert.Equal("", Jianli.ImportToYuangong(j, os, 1));
            var y = Space().FindObject<Yuangong>(null);
            Assert.Equal("张敏", y.Name);
            Assert.Equal("5001", y.MelviriaJianliNO);
        }

        /// <summary>
        /// The first listed education, which has no EndDate, fills school and major and gives a
        /// graduation date of today; both educations become rows.
        /// </summary>
        [Fact]
        public void Yuangong_is_imported_with_education_work_training_and_skills()
        {
            var os = SignedIn(Entries, Resumes);
            Assert.Equal("", Yuangong.ImportYuangong(os, 5001, 1));

            var y = Space().FindObject<Yuangong>(null);
            Assert.Equal("张敏", y.Name);
            Assert.Equal(Gender.Female, y.Gender);
            Assert.Equal("已婚", y.Hunyin.Name);
            Assert.Equal("俊才网", y.ZhaopinLaiyuan.Name);
            Assert.Equal("深圳大学", y.Xuexiao);
            Assert.Equal("审计", y.Zhuanye);
            Assert.Equal(DateTime.Now.Date, y.BiyeRiqi);
            Assert.Equal(2, y.XuexiJingliMX.Count);

            // Ordered by start date, the finished job keeps its EndDate, while the current one,
            // having none, ends today and carries its PosName.
            var work = y.GongzuoJingliMX.OrderBy(w => w.KaishiRiqi).ToList();
            Assert.Equal(new[] { "信达会计师事务所", "联创科技" }, work.Select(w => w.Danwei));
            Assert.Equal(new DateTime(2019, 3, 31), work[0].JieshuRiqi);
            Assert.Equal(DateTime.Now.Date, work[1].JieshuRiqi.Date);
            Assert.Equal("会计", work[1].Zhiwei);

            // The single training and skill rows turn organisation, skill and acquisition method
            // into named lookups, while certificate and level stay plain text.
            var p = y.PeixunJiluMX.Single();
            Assert.Equal("中级会计实务", p.Kecheng);
            Assert.Equal("财会培训中心", p.PeixunZuzhi.Name);
            Assert.Equal("中级会计师", p.Zhengshu);

            var k = y.YuangongJinengMX.Single();
            Assert.Equal("用友U8", k.Jineng.Name);
            Assert.Equal("工作实践", k.JinengQudeFangshi.Name);
            Assert.Equal("熟练", k.Chengdu);
        }

        /// <summary>
        /// A new Jianli gives null, an empty name and DateTime.MinValue. It then gets two
        /// follow-ups, the later-dated one added first. The reloaded Jianli reports that later
        /// one's employee name and date, so the latest is chosen by date, not by the order added.
        /// </summary>
        [Fact]
        public void Jianli_shows_its_latest_follow_up()
        {
            var os = Start();
            var j = os.CreateObject<Jianli>();
            Assert.Null(j.ZuixinLianxiJilu);
            Assert.Equal("", j.ZuixinLianxiRen);
            Assert.Equal(DateTime.MinValue, j.ZuixinLianxiRiqi);

            foreach (var (day, name) in new[] { (new DateTime(2026, 5, 1), "王"), (new DateTime(2026, 3, 1), "李") })
            {
                var r = os.CreateObject<YingpingJilu>();
                r.GenzongRiqi = day;
                r.GenzongYuangong = os.CreateObject<Yuangong>();
                r.GenzongYuangong.Name = name;
                j.YingpingJiluliMX.Add(r);
            }
            os.CommitChanges();
            var s = Space().GetObjectByKey<Jianli>(j.Oid);
            Assert.Equal("王", s.ZuixinLianxiRen);
            Assert.Equal(new DateTime(2026, 5, 1), s.ZuixinLianxiRiqi);
        }
    }
}
