/*
 * Exercises attendance calculation end to end. Each test seeds employees, schedule segments,
 * punches, leaves and swaps in one object space, commits, opens the KaoqinJieguo list and answers
 * the calculation form. It then reads the per-segment results back through a fresh object space.
 * The worked numbers mostly use a day shift of 08:00-17:00 with an hour's break, so a full segment
 * counts 8 hours, or 480 minutes. xUnit makes a new instance, and so a new WinApp, for each test
 * and disposes it afterwards.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using HR.Module.Info;
using HR.Module.Kaoqin;
using HR.Module.Renshi;
using HR.Module.Win.Forms;
using Xunit;

namespace HR.Tests.Win
{
    // "计算考勤结果" and "重新计算" of KaoqinJieguo_ViewController, run from the KaoqinJieguo list.
    public class KaoqinTests : IDisposable
    {
        /// <summary>
        /// Fixed calculation day. All times are offsets from its midnight, e.g. D.AddHours(8.25) is
        /// 08:15.
        /// </summary>
        static readonly DateTime D = new DateTime(2026, 12, 1);
        readonly WinApp w = new WinApp();
        readonly ObjectSpace os;

        /// <summary>
        /// The field initializer creates w before this body runs, so os is that application's
        /// object space.
        /// </summary>
        public KaoqinTests() { os = w.Os(); }
        public void Dispose() => w.Dispose();

        static TimeSpan T(string hhmm) => TimeSpan.Parse(hhmm);

        Yuangong Yg(string name, Bumen bumen = null)
        {
            var y = os.CreateObject<Yuangong>();
            y.Name = name;
            y.Bumen = bumen;
            return y;
        }

        // 08:00-17:00 with a break 12:00-13:00; clock-in taken 07:00-14:00, clock-out 14:00-20:00.
        PaibanBanduan Shift(Yuangong y, DateTime day, string from = "08:00", string to = "17:00")
        {
            var p = os.CreateObject<Paiban>();
            p.Yuangong = y;
            p.Gongzuori = day;
            var b = os.CreateObject<PaibanBanduan>();
            // The segment is added to BanduanMX before its times are set. Callers may change any
            // time on the returned segment before Calc commits.
            p.BanduanMX.Add(b);
            b.ShangbanShijian = T(from); b.XiabanShijian = T(to);
            b.QijianXiuxiKaishi = T("12:00"); b.QijianXiuxiJieshu = T("13:00");
            b.KaishiQiandaoShijian = T("07:00"); b.JieshuQiandaoShijian = T("14:00");
            b.KaishiQiantuiShijian = T("14:00"); b.JieshuQiantuiShijian = T("20:00");
            return b;
        }

        void Punch(Yuangong y, DateTime at)
        {
            var q = os.CreateObject<QiankaJilu>();
            q.Yuangong = y;
            q.QiankaShijian = at;
        }

        Qingjia Leave(Yuangong y, DateTime from, DateTime to, bool approved = true)
        {
            var q = os.CreateObject<Qingjia>();
            q.Yuangong = y;
            q.Leixing = os.FindObject<QingjiaLeixing>(null) ?? os.CreateObject<QingjiaLeixing>();
            q.Leixing.Mingcheng = "事假";
            q.Gongshibi = 1;
            q.KaishiShijian = from;
            q.JieshuShijian = to;
            // An approved leave names the employee as Shenheren. With approved: false it stays
            // null, and the calculation then scores the day as absence rather than leave.
            q.Shenheren = approved ? y : null;
            return q;
        }

        // Moves y's work from yuan to xin, as one segment 09:00-18:00.
        void Swap(Yuangong y, DateTime yuan, DateTime xin)
        {
            // Besides its 09:00-18:00 hours, the moved segment carries its own clock-in window of
            // 08:00-12:00 and clock-out window of 14:00-20:00.
            var slip = os.CreateObject<DiaobanTiaoxiu>();
            slip.Yuangong = y;
            var item = os.CreateObject<DiaobanTiaoxiuItem>();
            slip.ItemMX.Add(item);
            item.YuanRiqi = yuan;
            item.XinRiqi = xin;
            var s = os.CreateObject<DiaobanTiaoxiuBanduan>();
            item.DiaobanTiaoxiuBanduans.Add(s);
            s.ShangbanShijian = T("09:00"); s.XiabanShijian = T("18:00");
            s.KaishiQiandaoShijian = T("08:00"); s.JieshuQiandaoShijian = T("12:00");
            s.KaishiQiantuiShijian = T("14:00"); s.JieshuQiantuiShijian = T("20:00");
        }

        void Calc(DateTime from, DateTime to, Action<xfrm_JisuanKaoqinJieguo> pick = null)
        {
            // Seeded objects are committed first so that the calculation, which works in the
            // window's own object space, can see them.
            os.CommitChanges();
            w.Open("KaoqinJieguo_ListView");
            // The form callback is handed to Answer before the action runs. It sets the date
            // range, applies any pick, and clicks OK.
            w.Answer<xfrm_JisuanKaoqinJieguo>(f =>
            {
                f.date_BeginDate.DateTime = from;
                f.date_EndDate.DateTime = to;
                pick?.Invoke(f);
                f.btn_OK.PerformClick();
            });
            w.Run("JisuanKaoqinJieguo_SimpleAction");
        }

        /// <summary>
        /// Returns only punches flagged IsZidongQianka, sorted, so duplicates or leftovers from
        /// repeated runs show up.
        /// </summary>
        DateTime[] AutoPunches() => w.Os().GetObjects<QiankaJilu>(CriteriaOperator.Parse("IsZidongQianka = true")).Select(q => q.QiankaShijian).OrderBy(t => t).ToArray();

        /// <summary>
        /// Results are ordered by day, then segment start, so index 0 is the earliest segment.
        /// </summary>
        KaoqinJieguoItem[] Items(Yuangong y) => w.Os().GetObjects<KaoqinJieguoItem>(CriteriaOperator.Parse("KaoqinJieguo.Yuangong = ?", y))
            .OrderBy(i => i.KaoqinJieguo.GongzuoRi).ThenBy(i => i.ShangbanShijian).ToArray();

        [Fact]
        public void CalculatesTheChosenDepartmentsDayFromScheduleAndPunches()
        {
            var sales = os.CreateObject<Bumen>();
            sales.Name = "销售部";
            Yuangong a = Yg("甲", sales), b = Yg("乙");
            foreach (var y in new[] { a, b }) { Shift(y, D); Punch(y, D.AddHours(8.25)); Punch(y, D.AddHours(16.5)); }
            Calc(D, D, f =>
            {
                f.chk_JisuanBumen.Checked = true;
                // Only the 销售部 node under the top tree node is chosen, so 乙, who has no
                // department, gets no result.
                f.treeList1.SelectedNode = f.treeList1.Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>().Single(n => n.Text == "销售部");
            });
            var i = Items(a).Single();
            Assert.Equal(D, i.KaoqinJieguo.GongzuoRi);
            Assert.Equal(T("08:15"), i.QiandaoShijian);
            Assert.Equal(T("16:30"), i.QiantuiShijian);
            // Punches at 08:15 and 16:30 against 08:00-17:00 give 15 minutes late and 30 minutes
            // early. With both punches present, the day is not an anomaly.
            Assert.Equal(15m, i.ChidaoFenzhong);
            Assert.Equal(30m, i.ZaotuiFenzhong);
            Assert.False(i.ShifouYichang);
            Assert.Empty(Items(b));
            Assert.Equal(new[] { "已成功计算考勤结果！" }, w.Messages);
        }

        [Fact]
        public void WithoutTheDepartmentOptionCalculatesTheEmployeesChosenInTheGrid()
        {
            Yuangong a = Yg("甲"), b = Yg("乙");
            Shift(a, D); Shift(b, D);
            Calc(D, D, f =>
            {
                f.chk_JisuanBumen.Checked = false;
                // With the department box off, the grid's row selection decides who is calculated.
                // Only 乙 is selected, and with no punches that day counts as absence.
                f.grid.ClearSelection();
                foreach (System.Windows.Forms.DataGridViewRow r in f.grid.Rows)
                    r.Selected = ((Yuangong)r.DataBoundItem).Name == "乙";
            });
            Assert.Empty(Items(a));
            Assert.True(Items(b).Single().IsKuanggong);
        }

        [Fact]
        public void LatenessAndEarlyLeaveLeaveOutTheBreak()
        {
            Yuangong a = Yg("甲"), b = Yg("乙");
            Shift(a, D); Punch(a, D.AddHours(13.5)); Punch(a, D.AddHours(17));
            Shift(b, D).KaishiQiantuiShijian = T("10:00"); Punch(b, D.AddHours(8)); Punch(b, D.AddHours(11));
            Calc(D, D);
            // 甲 clocks in at 13:30, which is 330 minutes after 08:00; less the 60-minute break,
            // that gives 270. 乙's clock-out window opens at 10:00, so the 11:00 punch is 360
            // minutes early, less the break, giving 300.
            Assert.Equal(270m, Items(a)[0].ChidaoFenzhong);
            Assert.Equal(0m, Items(a)[0].ZaotuiFenzhong);
            Assert.Equal(300m, Items(b)[0].ZaotuiFenzhong);
            Assert.Equal(0m, Items(b)[0].ChidaoFenzhong);
        }

        [Fact]
        public void LeaveCoveringTheStartTheEndOrTheWholeShift()
        {
            Yuangong a = Yg("甲"), b = Yg("乙"), c = Yg("丙"), d = Yg("丁");
            foreach (var y in new[] { a, b, c, d }) Shift(y, D);
            Leave(a, D.AddHours(7), D.AddHours(10)); Punch(a, D.AddHours(10.25)); Punch(a, D.AddHours(17));
            Leave(b, D.AddHours(16), D.AddHours(18)); Punch(b, D.AddHours(8)); Punch(b, D.AddHours(15.5));
            Leave(c, D.AddHours(8), D.AddHours(17));
            Leave(d, D.AddHours(8), D.AddHours(17), approved: false);
            Calc(D, D);
            // 甲's leave of 07:00-10:00 is clipped to the shift start, giving 120 minutes. Lateness
            // counts from 10:00 to the 10:15 punch: 15 minutes.
            var i = Items(a)[0];
            Assert.True(i.IsShangbanQingjia);
            Assert.Equal(15m, i.ChidaoFenzhong);
            Assert.Equal(120m, i.QingjiaFenzhong);
            Assert.Equal(2m, i.QingjiaXiaoshi);
            Assert.Equal("事假", i.QingjiaLeixingName);
            // 乙's leave of 16:00-18:00 counts only 16:00-17:00, which is 60 minutes. The 15:30
            // punch is 30 minutes before that leave begins.
            i = Items(b)[0];
            Assert.True(i.IsXiabanQingjia);
            Assert.Equal(30m, i.ZaotuiFenzhong);
            Assert.Equal(60m, i.QingjiaFenzhong);
            // A leave over the whole shift is 8 hours once the break is left out, and is neither
            // an anomaly nor absence. 丁's unapproved leave leaves plain absence.
            i = Items(c)[0];
            Assert.True(i.IsQuanQingjia);
            Assert.Equal(8m, i.QingjiaXiaoshi);
            Assert.False(i.ShifouYichang);
            Assert.False(i.IsKuanggong);
            Assert.True(Items(d)[0].IsKuanggong);
        }

        [Fact]
        public void ADayInsideALongerLeaveIsAWholeDayLeaveOnItsOwn()
        {
            var y = Yg("甲");
            Shift(y, D.AddDays(1));
            // The leave spans three days, but the calculated day's 08:00-17:00 lies wholly inside
            // it, giving 480 minutes.
            Leave(y, D.AddHours(8), D.AddDays(2).AddHours(17));
            Calc(D.AddDays(1), D.AddDays(1));
            var i = Items(y).Single();
            Assert.True(i.IsQuanQingjia);
            Assert.Equal(480m, i.QingjiaFenzhong);
            Assert.False(i.IsKuanggong);
        }

        [Fact]
        public void SeveralLeavesInASegmentAddUp()
        {
            var y = Yg("甲");
            Shift(y, D);
            // Leaves of 08:00-10:00 and 15:00-17:00 add up to 4 hours, or 240 minutes, and the
            // break lies outside both.
            Leave(y, D.AddHours(8), D.AddHours(10)); Leave(y, D.AddHours(15), D.AddHours(17));
            Calc(D, D);
            Assert.Equal(240m, Items(y)[0].QingjiaFenzhong);
            Assert.Equal(4m, Items(y)[0].QingjiaXiaoshi);
        }

        [Fact]
        public void ALeaveEndedBeforeTheSegmentDoesNotHideALaterOne()
        {
            var y = Yg("甲");
            Shift(y, D, "08:00", "12:00"); Shift(y, D, "13:00", "17:00");
            Leave(y, D.AddHours(8), D.AddHours(10)); Leave(y, D.AddHours(14), D.AddHours(17));
            // There are two segments, 08:00-12:00 and 13:00-17:00. The first leave ends before the
            // second segment starts, yet the 14:00-17:00 leave must still be found: 180 minutes.
            // The 14:00 clock-out is not early, because leave covers the rest of the segment.
            Punch(y, D.AddHours(10)); Punch(y, D.AddHours(14));
            Calc(D, D);
            var i = Items(y)[1];
            Assert.Equal(180m, i.QingjiaFenzhong);
            Assert.Equal(0m, i.ZaotuiFenzhong);
        }

        [Fact]
        public void OvertimeIsTheWorkedSpanLessLeave()
        {
            var y = Yg("甲");
            var s = Shift(y, D, "18:00", "21:00");
            s.IsJiaban = true;
            s.JiabanLeixing = os.CreateObject<JiabanLeixing>();
            s.JiabanLeixing.Mingcheng = "平时加班";
            // The 18:00-21:00 overtime segment is worked in full; less the 20:00-21:00 leave, it
            // gives 120 minutes, or 2 hours. The 1.5 ratio and the type are copied to the result
            // unchanged.
            s.JiabanGongshibi = 1.5m;
            s.KaishiQiandaoShijian = T("17:00"); s.JieshuQiandaoShijian = T("19:00");
            s.KaishiQiantuiShijian = T("19:00"); s.JieshuQiantuiShijian = T("23:00");
            Punch(y, D.AddHours(18)); Punch(y, D.AddHours(21));
            Leave(y, D.AddHours(20), D.AddHours(21));
            // Without punches there is no overtime.
            var z = Yg("乙");
            Shift(z, D, "18:00", "21:00").IsJiaban = true;
            Calc(D, D);
            Assert.Equal(0m, Items(z)[0].JiabanFenzhong);
            var i = Items(y)[0];
            Assert.True(i.IsJiaban);
            Assert.Equal("平时加班", i.JiabanLeixing.Mingcheng);
            Assert.Equal(1.5m, i.JiabanGongshibi);
            Assert.Equal(120m, i.JiabanFenzhong);
            Assert.Equal(2m, i.JiabanXiaoshi);
        }

        [Fact]
        public void AMissingPunchIsAnAnomalyAndBothMissingAnAbsence()
        {
            Yuangong a = Yg("甲"), b = Yg("乙");
            Shift(a, D); Punch(a, D.AddHours(8));
            // 甲's single 08:00 punch makes the day an anomaly, not absence. 乙, with no punches, is
            // absent for 8 hours: the segment less its break.
            Shift(b, D);
            Calc(D, D);
            Assert.True(Items(a)[0].ShifouYichang);
            Assert.False(Items(a)[0].IsKuanggong);
            Assert.True(Items(b)[0].IsKuanggong);
            Assert.Equal(8m, Items(b)[0].KuanggongXiaoshi);
        }

        [Fact]
        public void LatenessOrEarlyLeaveFromTheSettingsThresholdIsAbsence()
        {
            // The thresholds are 30 minutes late or 60 early. 甲 at 08:30 reaches 30 and is absent,
            // while 乙 at 08:29 is not. 丙, leaving at 16:00, reaches 60 and is absent.
            var k = os.CreateObject<KaoqinShezhi>();
            k.ChidaoKuanggongFenzhong = 30;
            k.ZaotuiKuanggongFenzhong = 60;
            Yuangong a = Yg("甲"), b = Yg("乙"), c = Yg("丙");
            foreach (var y in new[] { a, b, c }) Shift(y, D);
            Punch(a, D.AddHours(8.5)); Punch(a, D.AddHours(17));
            Punch(b, D.AddHours(8).AddMinutes(29)); Punch(b, D.AddHours(17));
            Punch(c, D.AddHours(8)); Punch(c, D.AddHours(16));
            Calc(D, D);
            Assert.True(Items(a)[0].IsKuanggong);
            Assert.False(Items(b)[0].IsKuanggong);
            Assert.True(Items(c)[0].IsKuanggong);
        }

        [Fact]
        public void ASwapDayReplacesTheScheduledSegments()
        {
            var y = Yg("甲");
            Shift(y, D);
            Shift(y, D.AddDays(1));
            // Both days have a shift, but the swap takes work off D and puts its segment on D+1 in
            // place of that day's shift, leaving one result at 09:00.
            Swap(y, D, D.AddDays(1));
            Punch(y, D.AddDays(1).AddHours(9)); Punch(y, D.AddDays(1).AddHours(18));
            Calc(D, D.AddDays(1));
            var i = Items(y).Single();
            Assert.Equal(D.AddDays(1), i.KaoqinJieguo.GongzuoRi);
            Assert.Equal(T("09:00"), i.ShangbanShijian);
            Assert.False(i.ShifouYichang);
        }

        [Fact]
        public void ASwapCountsOnTheRangeThatHoldsItsNewDay()
        {
            var y = Yg("甲");
            Shift(y, D);
            Swap(y, D, D.AddDays(1));
            // Calculating D alone gives nothing, because its work moved away. The swapped segment
            // only appears when the range includes its new day, even though no shift is scheduled
            // there.
            Calc(D, D);
            Assert.Empty(Items(y));
            Calc(D.AddDays(1), D.AddDays(1));
            var i = Items(y).Single();
            Assert.Equal(D.AddDays(1), i.KaoqinJieguo.GongzuoRi);
            Assert.Equal(T("09:00"), i.ShangbanShijian);
        }

        [Fact]
        public void AutomaticPunchesAreMadeOnceAndStaleOnesRemoved()
        {
            var y = Yg("甲");
            var s = Shift(y, D);
            s.ZidongQiandao = s.ZidongQiantui = true;
            // Running twice must not add a second pair of automatic punches.
            Calc(D, D);
            Calc(D, D);
            Assert.Equal(new[] { D.AddHours(8), D.AddHours(17) }, AutoPunches());
            Assert.False(Items(y)[0].ShifouYichang);
            // After the start moves to 09:00, the stale 08:00 punch is replaced, so the
            // recalculation sees no lateness.
            s.ShangbanShijian = T("09:00");
            Calc(D, D);
            Assert.Equal(new[] { D.AddHours(9), D.AddHours(17) }, AutoPunches());
            Assert.Equal(0m, Items(y)[0].ChidaoFenzhong);
        }

        [Fact]
        public void AnOvernightShiftsAutomaticClockOutIsMadeOnceAndKeptByTheNextDay()
        {
            var y = Yg("甲");
            var s = Shift(y, D, "22:00", "06:00");
            s.IsKuatian = true;
            s.KaishiQiandaoShijian = T("21:00"); s.JieshuQiandaoShijian = T("23:00");
            s.KaishiQiantuiShijian = T("05:00"); s.JieshuQiantuiShijian = T("08:00");
            s.ZidongQiandao = s.ZidongQiantui = true;
            // The automatic clock-out for the 22:00-06:00 shift falls at 06:00 on D+1.
            Calc(D, D);
            Calc(D, D);
            Assert.Equal(new[] { D.AddHours(22), D.AddDays(1).AddHours(6) }, AutoPunches());
            // The next day's own automatic punches don't take the night's clock-out away.
            var n = Shift(y, D.AddDays(1));
            n.ZidongQiandao = n.ZidongQiantui = true;
            // Recalculating over both days, and then over D+1 alone, must keep the night's 06:00
            // punch alongside the next day's own 08:00 and 17:00 punches, and leave D's result
            // complete.
            Calc(D, D.AddDays(1));
            Calc(D, D.AddDays(1));
            Calc(D.AddDays(1), D.AddDays(1));
            Assert.Equal(new[] { D.AddHours(22), D.AddDays(1).AddHours(6), D.AddDays(1).AddHours(8), D.AddDays(1).AddHours(17) }, AutoPunches());
            Assert.Equal(T("06:00"), Items(y)[0].QiantuiShijian);
            Assert.False(Items(y)[0].ShifouYichang);
        }

        [Fact]
        public void AnOvernightShiftTakesItsClockOutFromTheNextDay()
        {
            var y = Yg("甲");
            var s = Shift(y, D, "22:00", "06:00");
            s.IsKuatian = true;
            s.QijianXiuxiKaishi = s.QijianXiuxiJieshu = TimeSpan.Zero;
            s.KaishiQiandaoShijian = T("21:00"); s.JieshuQiandaoShijian = T("23:00");
            s.KaishiQiantuiShijian = T("05:00"); s.JieshuQiantuiShijian = T("08:00");
            // The 05:30 punch on the next day falls in the 05:00-08:00 clock-out window, 30
            // minutes before the 06:00 end.
            Punch(y, D.AddHours(22)); Punch(y, D.AddDays(1).AddHours(5.5));
            // Absent on a night whose break lies after midnight: the break is left out.
            var b = Yg("乙");
            var t = Shift(b, D, "22:00", "06:00");
            t.IsKuatian = true;
            // 乙's 22:00-06:00 night is 8 hours. The 02:00-03:00 break after midnight is left out,
            // so absence is 7 hours.
            t.QijianXiuxiKaishi = T("02:00"); t.QijianXiuxiJieshu = T("03:00");
            Calc(D, D);
            var i = Items(y).Single();
            Assert.Equal(T("05:30"), i.QiantuiShijian);
            Assert.Equal(30m, i.ZaotuiFenzhong);
            Assert.False(i.ShifouYichang);
            Assert.Equal(7m, Items(b).Single().KuanggongXiaoshi);
        }

        [Fact]
        public void RecalculatingRefillsTheSelectedResult()
        {
            var y = Yg("甲");
            Shift(y, D);
            Punch(y, D.AddHours(8));
            Calc(D, D);
            var before = Items(y).Single();
            Assert.True(before.ShifouYichang);
            var fix = os.CreateObject<Buqian>();
            fix.Yuangong = y;
            // The Buqian record at 17:00 supplies the missing clock-out.
            fix.BuqianShijian = D.AddHours(17);
            os.CommitChanges();
            // The action runs on the existing result, fetched into the list view's object space.
            // It refills that same result, keeping its Oid, rather than creating a new one.
            w.Run("ChongxinJisuanKaoqinJieguo_SimpleAction", w.Main.View.ObjectSpace.GetObject(before.KaoqinJieguo));
            var after = Items(y).Single();
            Assert.Equal(before.KaoqinJieguo.Oid, after.KaoqinJieguo.Oid);
            Assert.Equal(T("17:00"), after.QiantuiShijian);
            Assert.False(after.ShifouYichang);
            Assert.Equal("已重新计算考勤结果！", w.Messages.Last());
        }

        [Fact]
        public void RecalculatingWithoutAnEarlierCalculationReadsTheSettings()
        {
            os.CreateObject<KaoqinShezhi>().ChidaoKuanggongFenzhong = 60;
            var y = Yg("甲");
            Shift(y, D);
            // A clock-in at 09:10 is 70 minutes late, past the 60-minute threshold from
            // KaoqinShezhi, so the recalculated day counts as absence.
            Punch(y, D.AddHours(9).AddMinutes(10)); Punch(y, D.AddHours(17));
            // A result left by an earlier run of the program: this application never ran 计算考勤结果.
            var r = os.CreateObject<KaoqinJieguo>();
            r.Yuangong = y; r.GongzuoRi = D;
            os.CommitChanges();
            w.Open("KaoqinJieguo_ListView");
            w.Run("ChongxinJisuanKaoqinJieguo_SimpleAction", w.Main.View.ObjectSpace.GetObject(r));
            var i = Items(y).Single();
            Assert.Equal(70m, i.ChidaoFenzhong);
            Assert.True(i.IsKuanggong);
        }
    }
}
