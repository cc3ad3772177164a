/*
 * Drives the job-site résumé actions end to end through WinApp. Each test writes a site file,
 * stores the member account, opens a list view and queues answers for the dialogs the action will
 * show. It then runs the action and checks the stored MelviriaJianli, Yuangong or Jianli records
 * and the message boxes WinApp collected. Imports pick entries by date range and kind, a download
 * fetches one résumé by number, and the detail link opens a page and later takes the status. The
 * two take-in actions turn selected site résumés into local records.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using Goodjob.Software.ServiceLayer;
using HR.Module.Melviria;
using HR.Module.Misc;
using HR.Module.Renshi;
using HR.Module.Win.Forms;
using Xunit;

namespace HR.Tests.Win
{
    // MelviriaJianli_ViewController: the site's résumés imported, downloaded, opened and taken in.
    public class MelviriaTests
    {
        /// <summary>
        /// The only Resume element in the site files that use it, with MyUserID 501, so 501 is the
        /// only number a download or take-in can find; its PosName is the Zhiwei checked after a
        /// download.
        /// </summary>
        const string Resume = "<Resume MyUserID='501' DateID='1' PosName='会计'>"
            + "<Base PerName='张敏' SexCN='女' NationalityName='汉族' Birthday='1994-03-16' CardNum='440301199403161248' MaritalName='已婚' Hometown='湖南' Location='深圳' DegreeName='本科' />"
            + "<Contact ContactPhone='0755-1' MobileNum='138' Email='z@m.test' ZipCode='518000' IMNum='1' />"
            + "<Education SchoolName='湖南大学' Speciality='会计学' BeginDate='2012-09-01' EndDate='2016-07-01' EndDateName='2016-07' DegreeName='本科' />"
            + "<WorkExp CompanyName='信达' PosName='审计助理' BeginDate='2016-07-15' EndDate='2019-03-01' EndDateName='2019-03' />"
            + "<Training CourseName='税法' OrganName='协会' BeginDate='2018-01-01' EndDate='2018-02-01' EndDateName='2018-02' />"
            + "<Skill SkillName='用友' SkillLevel='熟练' GetWayName='自学' GetDate='2017-01-01' /></Resume>";

        /// <summary>
        /// The answer is queued before the action runs, because it must be waiting when the action
        /// shows its date-range dialog; the range is 1 to 10 December 2026.
        /// </summary>
        static void Range(WinApp w, string action, string view)
        {
            w.Open(view);
            w.Answer<xfrm_DaoruMelviriaJianliByTime>(f =>
            {
                f.date_FromDate.DateTime = new DateTime(2026, 12, 1);
                f.date_ToDate.DateTime = new DateTime(2026, 12, 10);
                f.btn_OK.PerformClick();
            });
            w.Run(action);
        }

        [Fact]
        public void ImportsTheApplicationsOfTheDateRangeAndRemembersWhereTheNextImportStarts()
        {
            // Entries 501 and 502 are kind 1 inside the range (502 on its last day at 14:20, with
            // flag 1), 503 is kind 1 on the next day and 504 is kind 3, so only 501 and 502 should
            // come in as applications.
            using (var w = new WinApp(WinApp.Site(WinApp.Entry(1, 1, 501, "2026-12-02T09:30:00") + WinApp.Entry(2, 1, 502, "2026-12-10T14:20:00", 1)
                + WinApp.Entry(3, 1, 503, "2026-12-11T08:00:00") + WinApp.Entry(4, 3, 504, "2026-12-03T10:00:00"))))
            {
                w.Account();
                Range(w, "DaoruYingpin_simpleAction", "MelviriaJianli_ListView");
                var os = w.Os();
                var jl = os.GetObjects<MelviriaJianli>(null).OrderBy(j => j.NO).ToArray();
                Assert.Equal(new[] { "501", "502" }, jl.Select(j => j.NO));
                Assert.All(jl, j => Assert.Equal(MelviriaJianliLeixing.YingPin, j.Leixing));
                // Entry 502 was written with ID 2, a PosName that WinApp.Entry builds from its
                // number, and MemFlag 1; these come back as JianliID, Zhiwei and Zhuangtai.
                Assert.Equal(2, jl[1].JianliID);
                Assert.Equal("职位502", jl[1].Zhiwei);
                Assert.Equal(1, jl[1].Zhuangtai);
                // The stored next start is the day after the range's end (10 December plus one
                // day), not the time of the latest imported entry, which was 14:20 on 10 December.
                Assert.Equal(new DateTime(2026, 12, 11), os.FindObject<Config>(null).LatestYingpinJianliTime);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frm_Tips);
                var next = DateTime.MinValue;
                // Running the action again prefills the dialog with that stored start; the answer
                // records FromDate and cancels.
                w.Answer<xfrm_DaoruMelviriaJianliByTime>(f => { next = f.FromDate; f.btn_Cancel.PerformClick(); });
                w.Run("DaoruYingpin_simpleAction");
                Assert.Equal(new DateTime(2026, 12, 11), next);
            }
        }

        [Fact]
        public void ImportingRecommendationsLeavesTheNextApplicationStartAlone()
        {
            using (var w = new WinApp(WinApp.Site(WinApp.Entry(1, 1, 501, "2026-12-02T09:30:00") + WinApp.Entry(4, 3, 504, "2026-12-03T10:00:00"))))
            {
                w.Account();
                // Kind 3 entries come in as recommendations through their own list and action,
                // over the same date range.
                Range(w, "DaoruTuijian_simpleAction", "MelviriaJianli_ListView_Tuijian");
                var os = w.Os();
                Assert.Equal(MelviriaJianliLeixing.TuiJian, os.GetObjects<MelviriaJianli>(null).Single(j => j.NO == "504").Leixing);
                // The applications' next start keeps its default, DateTime.MinValue, because this
                // import does not move it.
                Assert.Equal(DateTime.MinValue, os.FindObject<Config>(null).LatestYingpinJianliTime);
            }
        }

        static void Download(WinApp w, int no)
        {
            w.Open("MelviriaJianli_ListView_Xiazai");
            // The number dialog gets the résumé number; the answer must be queued before Run shows
            // the dialog.
            w.Answer<xfrm_DaoruMelviriaJianli>(f => { f.txt_NO.Text = no.ToString(); f.btn_OK.PerformClick(); });
            w.Run("XiazaiDanfenJianli_simpleAction");
        }

        [Fact]
        public void DownloadsOneResumeByNumber()
        {
            using (var w = new WinApp(WinApp.Site(rest: Resume)))
            {
                w.Account();
                Download(w, 501);
                var jl = w.Os().GetObjects<MelviriaJianli>(null).Single();
                Assert.Equal("501", jl.NO);
                Assert.Equal(MelviriaJianliLeixing.XiaZai, jl.Leixing);
                Assert.Equal("会计", jl.Zhiwei);
                // The single success message box, read and closed by WinApp's timer.
                Assert.Equal(new[] { "已经成功下载" }, w.Messages);
            }
        }

        /// <summary>
        /// Each row changes one thing from a download that would succeed: a member attribute in the
        /// site file, an earlier kind 2 entry, a number the site lacks, or a stored key other than
        /// the site's K1.
        /// </summary>
        [Theory]
        [InlineData("Expires='2020-01-01'", "", 501, "K1", "过期会员")]
        [InlineData("Expires='2099-01-01' New='true'", "", 501, "K1", "刚注册会员")]
        [InlineData("Expires='2099-01-01' DayQuota='1'", "today", 501, "K1", "今天下载数已超")]
        [InlineData("Expires='2099-01-01' TotalQuota='1'", "2026-01-05T10:00:00", 501, "K1", "下载总数已超")]
        [InlineData("Expires='2099-01-01'", "", 999, "K1", "简历不存在")]
        [InlineData("Expires='2099-01-01'", "", 501, "K2", "未知状态")]
        public void ARefusedDownloadShowsTheSitesAnswer(string attrs, string downloaded, int no, string key, string answer)
        {
            // An empty downloaded value adds no entry; "today" becomes the current time in
            // sortable form (for example 2026-12-05T09:15:00), so the daily-quota row has an entry
            // dated on the day the test runs.
            var entry = downloaded == "" ? "" : WinApp.Entry(9, 2, 600, downloaded == "today" ? DateTime.Now.ToString("s") : downloaded);
            using (var w = new WinApp(WinApp.Site(entry, Resume, attrs)))
            {
                w.Account(key: key);
                Download(w, no);
                Assert.Equal(new[] { answer }, w.Messages);
                Assert.Empty(w.Os().GetObjects<MelviriaJianli>(null));
            }
        }

        [Fact]
        public void ViewingDetailsOpensTheResumePageAndTakesItsStatusFiveSecondsLater()
        {
            // Entry 501 carries MemFlag 3, the status the detail action is expected to bring back
            // from the site.
            using (var w = new WinApp(WinApp.Site(WinApp.Entry(1, 1, 501, "2026-12-02T09:30:00", 3), Resume)))
            {
                w.Account();
                var os = w.Os();
                var jl = MelviriaJianli.ImportMelviriaJianli(os, 501, 1, MelviriaJianliLeixing.YingPin, DateTime.Now, 0, "会计", 1);
                var url = new Header().Url("hr", "pw", 1, 2, 7, 1, "会计", 1, 1);
                w.Open("MelviriaJianli_ListView");
                var clock = System.Diagnostics.Stopwatch.StartNew();
                // GetObject hands over the view's own copy of the record, not the one held by os,
                // so the action sees its own object as current.
                w.Run("OpenWebLink_MelviriaJianliDetail_simpleAction", w.Main.View.ObjectSpace.GetObject(jl));
                // Each poll reads through a fresh object space, so the committed status becomes
                // visible; the wait lasts at most 8 seconds.
                WinApp.Pump(() => w.Os().GetObjectByKey<MelviriaJianli>(jl.Oid).Zhuangtai == 3, 8000);
                // The status must not arrive before 5 seconds have passed, and must arrive within
                // the 8-second wait.
                Assert.InRange(clock.ElapsedMilliseconds, 5000, 8000);
                Assert.Equal(3, w.Os().GetObjectByKey<MelviriaJianli>(jl.Oid).Zhuangtai);
                // Exactly one page was opened, and its address is the one Header.Url builds from
                // those arguments.
                Assert.Equal(new[] { url }, w.Opened());
            }
        }

        static WinApp Taken(string action)
        {
            // Both 501 and 502 are stored locally below, but the site holds a résumé only for 501,
            // so one of the two selected records cannot be taken in; the caller disposes the
            // returned WinApp.
            var w = new WinApp(WinApp.Site(WinApp.Entry(1, 1, 501, "2026-12-02T09:30:00") + WinApp.Entry(2, 1, 502, "2026-12-02T09:30:00"), Resume));
            w.Account();
            var os = w.Os();
            MelviriaJianli.ImportMelviriaJianli(os, 501, 1, MelviriaJianliLeixing.YingPin, DateTime.Now, 0, "会计", 1);
            MelviriaJianli.ImportMelviriaJianli(os, 502, 2, MelviriaJianliLeixing.YingPin, DateTime.Now, 0, "销售", 1);
            w.Open("MelviriaJianli_ListView");
            var grid = (DataGridView)w.Main.View.Control;
            foreach (DataGridViewRow r in grid.Rows) r.Selected = true;
            w.Run(action);
            return w;
        }

        [Fact]
        public void TakingResumesIntoTheStaffMakesEmployeesWithTheirHistory()
        {
            using (var w = Taken("DaoruYuangongFromMelviriaJianli_simpleAction"))
            {
                var os = w.Os();
                // The one employee made has a single row in each history list, matching the one
                // Education, WorkExp, Training and Skill element in Resume.
                var y = os.GetObjects<Yuangong>(null).Single();
                Assert.Equal("张敏", y.Name);
                Assert.Equal(Gender.Female, y.Gender);
                Assert.Equal(1, y.XuexiJingliMX.Count);
                Assert.Equal(1, y.GongzuoJingliMX.Count);
                Assert.Equal(1, y.PeixunJiluMX.Count);
                Assert.Equal(1, y.YuangongJinengMX.Count);
                // Both records are marked as handled, including the one that failed.
                Assert.All(os.GetObjects<MelviriaJianli>(null), j => Assert.Equal(MelviriaJianliChuliJiegou.YuanGong, j.ChuliJiegou));
                Assert.Equal(new[] { "本次成功加入员工资料1份，失败1份。" }, w.Messages);
            }
        }

        [Fact]
        public void TakingResumesIntoTheTalentPoolMakesResumes()
        {
            using (var w = Taken("DaoruJianliFromMelviriaJianli_simpleAction"))
            {
                var os = w.Os();
                Assert.Equal("张敏", os.GetObjects<Jianli>(null).Single().Xingming);
                Assert.All(os.GetObjects<MelviriaJianli>(null), j => Assert.Equal(MelviriaJianliChuliJiegou.ToJianli, j.ChuliJiegou));
                Assert.Equal(new[] { "本次成功加入人才储备1份，失败1份。" }, w.Messages);
            }
        }
    }
}
