/*
 * Tests the attendance types of HR.Module through an object space from ModuleTest.Start, which
 * sets the module up on memory. It checks how the overtime flag, overtime type and ratio keep each
 * other in step on three kinds of segment, and how a new swap segment picks up an employee's
 * automatic punching. It also checks how two report parameter objects build criteria over dates
 * and employee. The report tests save rows through the helpers Item and Result, each of which
 * makes its own parent record per row, then count what GetCriteria selects.
 */
using System;
using DevExpress.ExpressApp;
using HR.Module;
using HR.Module.Kaoqin;
using HR.Module.Renshi;
using HR.Module.Reports;
using Xunit;

namespace HR.Tests.Module
{
    public class KaoqinTests : ModuleTest
    {
        /// <summary>
        /// Checked the same way on Banduan, PaibanBanduan and DiaobanTiaoxiuBanduan. Choosing a
        /// type copies its ratio (1.5), and a ratio typed by hand (2) is kept when the same type is
        /// assigned again. Turning overtime off clears the type and sets the ratio to 0.
        /// </summary>
        [Fact]
        public void Overtime_type_fills_the_ratio_and_clearing_overtime_clears_both()
        {
            var os = Start();
            var t = os.CreateObject<JiabanLeixing>();
            t.Gongshibi = 1.5m;

            var b = os.CreateObject<Banduan>();
            b.IsJiabanBanduan = true;
            b.JiabanLeixing = t;
            Assert.Equal(1.5m, b.JiabanGongshibi);
            b.JiabanGongshibi = 2m;
            // Assigning the type it already holds must not copy 1.5 back over the hand-set 2.
            b.JiabanLeixing = t;
            Assert.Equal(2m, b.JiabanGongshibi);
            b.IsJiabanBanduan = false;
            Assert.Null(b.JiabanLeixing);
            Assert.Equal(0m, b.JiabanGongshibi);

            var p = os.CreateObject<PaibanBanduan>();
            p.IsJiaban = true;
            p.JiabanLeixing = t;
            Assert.Equal(1.5m, p.JiabanGongshibi);
            p.JiabanGongshibi = 2m;
            p.JiabanLeixing = t;
            Assert.Equal(2m, p.JiabanGongshibi);
            p.IsJiaban = false;
            Assert.Null(p.JiabanLeixing);
            Assert.Equal(0m, p.JiabanGongshibi);

            var d = os.CreateObject<DiaobanTiaoxiuBanduan>();
            d.IsJiaban = true;
            d.JiabanLeixing = t;
            Assert.Equal(1.5m, d.JiabanGongshibi);
            d.JiabanGongshibi = 2m;
            d.JiabanLeixing = t;
            Assert.Equal(2m, d.JiabanGongshibi);
            d.IsJiaban = false;
            Assert.Null(d.JiabanLeixing);
            Assert.Equal(0m, d.JiabanGongshibi);
        }

        /// <summary>
        /// The employee is flagged before the item joins the slip and the segment joins the item;
        /// the segment is expected to have both automatic punches on right after it is added.
        /// </summary>
        [Fact]
        public void A_new_swap_segment_punches_automatically_for_an_employee_who_does()
        {
            var os = Start();
            var slip = os.CreateObject<DiaobanTiaoxiu>();
            slip.Yuangong = os.CreateObject<Yuangong>();
            slip.Yuangong.ZidongQianka = true;
            var item = os.CreateObject<DiaobanTiaoxiuItem>();
            slip.ItemMX.Add(item);
            var s = os.CreateObject<DiaobanTiaoxiuBanduan>();
            item.DiaobanTiaoxiuBanduans.Add(s);
            Assert.True(s.ZidongQiandao);
            Assert.True(s.ZidongQiantui);
        }

        /// <summary>
        /// Guards the ratio on load: after commit, a fresh space reads the segment back with the
        /// hand-set 2, not the type's 1.5, and with its type and flag intact.
        /// </summary>
        [Fact]
        public void A_ratio_edited_after_the_type_survives_reloading()
        {
            var os = Start();
            var b = os.CreateObject<Banduan>();
            b.IsJiabanBanduan = true;
            b.JiabanLeixing = os.CreateObject<JiabanLeixing>();
            b.JiabanLeixing.Gongshibi = 1.5m;
            b.JiabanGongshibi = 2m;
            os.CommitChanges();
            var r = Space().GetObjectByKey<Banduan>(b.Oid);
            Assert.Equal(2m, r.JiabanGongshibi);
            Assert.NotNull(r.JiabanLeixing);
            Assert.True(r.IsJiabanBanduan);
        }

        /// <summary>
        /// Three swap items are saved, each on its own slip: one for employee a whose old date is
        /// the range's last day at 18:00, one for b whose new date is the range's first day, and
        /// one for a with both dates in the next month.
        /// </summary>
        [Fact]
        public void DiaobanTiaoxiu_report_filters_by_either_date_and_employee()
        {
            var os = Start();
            var a = os.CreateObject<Yuangong>();
            var b = os.CreateObject<Yuangong>();
            Item(os, a, new DateTime(2026, 3, 31, 18, 0, 0), new DateTime(2026, 5, 1));
            Item(os, b, new DateTime(2026, 2, 1), new DateTime(2026, 3, 1));
            Item(os, a, new DateTime(2026, 4, 1), new DateTime(2026, 4, 2));
            os.CommitChanges();

            var rp = new DiaobanTiaoxiu_RP(os.Session) { BeginDate = new DateTime(2026, 3, 1), EndDate = new DateTime(2026, 3, 31) };
            // With the range running from the month's first to its last day, the first item counts
            // though its old date is evening of the end day, the second by its new date alone, and
            // the third by neither, giving 2.
            Assert.Equal(2, os.GetObjects<DiaobanTiaoxiuItem>(rp.GetCriteria()).Count);
            rp.Yuangong = a;
            // Adding employee a leaves only the first item; b's item drops out.
            Assert.Single(os.GetObjects<DiaobanTiaoxiuItem>(rp.GetCriteria()));
            rp.Yuangong = null;
            rp.EndDate = new DateTime(2026, 2, 1);
            // An end day before the begin day is expected to drop the date test entirely, so all 3
            // items come back when no employee is set.
            Assert.Equal(3, os.GetObjects<DiaobanTiaoxiuItem>(rp.GetCriteria()).Count);
        }

        /// <summary>
        /// Makes a separate DiaobanTiaoxiu slip for every item, so each item reaches its employee
        /// only through its own slip; yuan and xin become the item's old and new dates.
        /// </summary>
        static void Item(ObjectSpace os, Yuangong y, DateTime yuan, DateTime xin)
        {
            var d = os.CreateObject<DiaobanTiaoxiu>();
            d.Yuangong = y;
            var i = os.CreateObject<DiaobanTiaoxiuItem>();
            i.YuanRiqi = yuan;
            i.XinRiqi = xin;
            d.ItemMX.Add(i);
        }

        /// <summary>
        /// Four attendance results, one item each: a on the month's last day with overtime, b
        /// mid-month with overtime, a mid-month without, and a on the next month's first day with
        /// overtime.
        /// </summary>
        [Fact]
        public void Jiaban_report_takes_overtime_items_of_the_range_and_employee()
        {
            var os = Start();
            var a = os.CreateObject<Yuangong>();
            var b = os.CreateObject<Yuangong>();
            Result(os, a, new DateTime(2026, 3, 31), true);
            Result(os, b, new DateTime(2026, 3, 5), true);
            Result(os, a, new DateTime(2026, 3, 6), false);
            Result(os, a, new DateTime(2026, 4, 1), true);
            os.CommitChanges();

            var rp = new YuangongJiaban_RP(os.Session) { BeginDate = new DateTime(2026, 3, 1), EndDate = new DateTime(2026, 3, 31) };
            // Only overtime items of the range count, a's last-day item and b's mid-month item,
            // giving 2; a's non-overtime item is left out though its day fits.
            Assert.Equal(2, os.GetObjects<KaoqinJieguoItem>(rp.GetCriteria()).Count);
            rp.Yuangong = a;
            Assert.Single(os.GetObjects<KaoqinJieguoItem>(rp.GetCriteria()));
            rp.Yuangong = null;
            rp.EndDate = new DateTime(2026, 2, 1);
            // With the dates reversed all 3 overtime items come back while the non-overtime one
            // stays out, so the overtime test holds even when the date test drops.
            Assert.Equal(3, os.GetObjects<KaoqinJieguoItem>(rp.GetCriteria()).Count);
        }

        /// <summary>
        /// The day is set on the parent result only, so items are selected by their parent's day
        /// and employee.
        /// </summary>
        static void Result(ObjectSpace os, Yuangong y, DateTime day, bool jiaban)
        {
            var r = os.CreateObject<KaoqinJieguo>();
            r.Yuangong = y;
            r.GongzuoRi = day;
            var i = os.CreateObject<KaoqinJieguoItem>();
            i.IsJiaban = jiaban;
            r.KaoqinJieguoItemMx.Add(i);
        }
    }
}
