/*
 * Tests personnel records of HR.Module: contract numbering and the copying of contract dates to
 * the employee, the position tree's guard against cycles, and protected document categories. It
 * also covers transfer snapshots, an employee's derived flags, encrypted password storage, the
 * updater's single records, the salary account's employee choices and SecurityHelper. Most tests
 * start on memory. The password and updater tests start on the file hr.xml in the test's folder,
 * so a later Start reads what an earlier one saved. Saved results are checked in a fresh space
 * from Space().
 */
using System;
using System.IO;
using DevExpress.ExpressApp;
using HR.Module;
using HR.Module.Info;
using HR.Module.Melviria;
using HR.Module.Misc;
using HR.Module.Renshi;
using HR.Module.Xinchou;
using Xunit;

namespace HR.Tests.Module
{
    public class RenshiTests : ModuleTest
    {
        /// <summary>
        /// Numbers are HT, today's date as yyyyMMdd and a four-digit sequence: the first is 0001,
        /// and once it is saved the next is 0002.
        /// </summary>
        [Fact]
        public void Hetong_is_numbered_per_day_and_carries_its_dates_to_the_employee()
        {
            var os = Start();
            var yg = os.CreateObject<Yuangong>();
            var h = os.CreateObject<Hetong>();
            h.Yuangong = yg;
            h.GengxinYuangong = true;
            h.KaishiRiqi = new DateTime(2026, 1, 1);
            h.JieshuRiqi = new DateTime(2028, 12, 31);
            string day = DateTime.Now.ToString("yyyyMMdd");
            Assert.Equal("HT" + day + "0001", h.NO);
            // Setting the end date also fills the termination date with the same value.
            Assert.Equal(h.JieshuRiqi, h.ZhongzhiRiqi);
            // With GengxinYuangong set, the commit copies start and end to the employee's
            // HetongKaishi and HetongZhongzhi.
            os.CommitChanges();

            var y = Space().GetObjectByKey<Yuangong>(yg.Oid);
            Assert.Equal(new DateTime(2026, 1, 1), y.HetongKaishi);
            Assert.Equal(new DateTime(2028, 12, 31), y.HetongZhongzhi);
            Assert.Equal("HT" + day + "0002", Space().CreateObject<Hetong>().NO);

            // Two new in one unit of work, and one of another view saved after them.
            ObjectSpace os2 = Space(), os3 = Space();
            // os3's contract is created first but stays unsaved until after os2 commits.
            var other = os3.CreateObject<Hetong>();
            // os3's unsaved number does not count, so os2 starts at 0002 and its second new
            // contract gets 0003.
            Assert.Equal("HT" + day + "0002", os2.CreateObject<Hetong>().NO);
            Assert.Equal("HT" + day + "0003", os2.CreateObject<Hetong>().NO);
            os2.CommitChanges();
            os3.CommitChanges();
            // Committed after os2 saved 0002 and 0003, os3's contract ends up with 0004, so its
            // number is settled at save time.
            Assert.Equal("HT" + day + "0004", other.NO);
        }

        /// <summary>
        /// Without GengxinYuangong the commit leaves the employee's HetongZhongzhi at
        /// DateTime.MinValue.
        /// </summary>
        [Fact]
        public void Hetong_leaves_the_employee_alone_unless_asked()
        {
            var os = Start();
            var h = os.CreateObject<Hetong>();
            h.Yuangong = os.CreateObject<Yuangong>();
            h.JieshuRiqi = new DateTime(2028, 12, 31);
            os.CommitChanges();
            Assert.Equal(DateTime.MinValue, h.Yuangong.HetongZhongzhi);
        }

        /// <summary>
        /// b is a's child, so making b a's parent would close a loop, as would making a its own
        /// parent. Both throw UserFriendlyException, leave a without a parent and keep b in
        /// a.Children.
        /// </summary>
        [Fact]
        public void Zhiwei_refuses_to_become_its_own_ancestor()
        {
            var os = Start();
            var a = os.CreateObject<Zhiwei>();
            var b = os.CreateObject<Zhiwei>();
            b.Parent = a;
            Assert.Throws<UserFriendlyException>(() => a.Parent = b);
            Assert.Throws<UserFriendlyException>(() => a.Parent = a);
            Assert.Null(a.Parent);
            Assert.Contains(b, a.Children);
        }

        /// <summary>
        /// A category with a SystemCode refuses deletion on commit, with a message built from its
        /// name. One without a SystemCode is deleted, leaving 1, and a renamed system category
        /// still saves.
        /// </summary>
        [Fact]
        public void DocCategory_with_a_system_code_is_not_deleted()
        {
            var os = Start();
            var sys = os.CreateObject<DocCategory>();
            sys.Name = "劳动合同";
            sys.SystemCode = "HT";
            os.CreateObject<DocCategory>().Name = "其他";
            os.CommitChanges();

            var os2 = Space();
            var ex = Assert.Throws<UserFriendlyException>(() => { os2.Delete(os2.GetObject(sys)); os2.CommitChanges(); });
            Assert.Equal("劳动合同是系统定义类型，不允许删除", ex.Message);
            var os3 = Space();
            os3.Delete(os3.FindObject<DocCategory>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Name = '其他'")));
            os3.CommitChanges();
            Assert.Equal(1, Space().GetObjectsCount(typeof(DocCategory), null));

            // A rename alone is saved.
            var os4 = Space();
            os4.GetObject(sys).Name = "聘用合同";
            os4.CommitChanges();
            Assert.Equal("聘用合同", Space().GetObjectByKey<DocCategory>(sys.Oid).Name);
        }

        /// <summary>
        /// Setting the employee copies department, position, the position's level and the
        /// employment state into the transfer's old-value fields. With GengxinYuangong set, the
        /// commit moves the employee to the new department and position, and the transfer listed
        /// under the employee keeps the old values.
        /// </summary>
        [Fact]
        public void DiaogangDiaozhi_takes_a_snapshot_and_moves_the_employee_on_save()
        {
            var os = Start();
            var b1 = os.CreateObject<Bumen>();
            var b2 = os.CreateObject<Bumen>();
            var z1 = os.CreateObject<Zhiwei>();
            z1.ZhiweiJibie = os.CreateObject<ZhiweiJibie>();
            var z2 = os.CreateObject<Zhiwei>();
            var yg = os.CreateObject<Yuangong>();
            yg.Bumen = b1;
            yg.Zhiwei = z1;
            yg.Zhuangtai = os.CreateObject<ZaizhiZhuangtai>();
            os.CommitChanges();

            var d = os.CreateObject<DiaogangDiaozhi>();
            d.Yuangong = yg;
            Assert.Same(b1, d.YuanBumen);
            Assert.Same(z1, d.YuanZhiwei);
            Assert.Same(z1.ZhiweiJibie, d.YuanZhiweiJibie);
            Assert.Same(yg.Zhuangtai, d.ZaizhiZhuangtai);
            d.XinBumen = b2;
            d.XinZhiwei = z2;
            d.GengxinYuangong = true;
            os.CommitChanges();

            var y = Space().GetObjectByKey<Yuangong>(yg.Oid);
            Assert.Equal(b2.Oid, y.Bumen.Oid);
            Assert.Equal(z2.Oid, y.Zhiwei.Oid);
            Assert.Equal(b1.Oid, y.DiaogangDiaozhiMX[0].YuanBumen.Oid);
            Assert.Equal(z1.ZhiweiJibie.Oid, y.DiaogangDiaozhiMX[0].YuanZhiweiJibie.Oid);
        }

        /// <summary>
        /// A new employee has an empty service length, has not left, counts as having no contract
        /// and is uninsured.
        /// </summary>
        [Fact]
        public void Yuangong_flags_follow_its_dates_and_insurance()
        {
            var os = Start();
            var y = os.CreateObject<Yuangong>();
            Assert.Equal("", y.Gongling);
            Assert.False(y.IsLizhi);
            Assert.True(y.IsWeiQianHetong);
            Assert.False(y.IsCanbao);

            // A hire 27 months back gives 2年3月, since 27 = 2 × 12 + 3. A leave date makes IsLizhi
            // true, a contract end a year ahead clears IsWeiQianHetong, and one CanbaoYuangong row
            // sets IsCanbao.
            y.RuzhiRiqi = DateTime.Now.AddMonths(-27);
            y.LizhiRiqi = DateTime.Now;
            y.HetongZhongzhi = DateTime.Now.AddYears(1);
            y.CanbaoYuangongMX.Add(os.CreateObject<CanbaoYuangong>());
            Assert.Equal("2年3月", y.Gongling);
            Assert.True(y.IsLizhi);
            Assert.False(y.IsWeiQianHetong);
            Assert.True(y.IsCanbao);
            // A contract end already past counts as no contract again.
            y.HetongZhongzhi = DateTime.Now.AddDays(-1);
            Assert.True(y.IsWeiQianHetong);
        }

        /// <summary>
        /// The file must hold the Encrypt3DES forms of both passwords and neither plain text.
        /// Because the test computes Encrypt3DES output afresh, the same input must encrypt to the
        /// same text each time.
        /// </summary>
        [Fact]
        public void Passwords_are_stored_encrypted_and_read_back_plain()
        {
            var os = Start("hr.xml");
            os.CreateObject<Yuangong>().KaoqinMima = "kq-123";
            MelviriaZhanghao.GetMelviriaZhanghao(os).Password = "site-456";
            os.CommitChanges();

            string stored = File.ReadAllText(Path.Combine(Dir, "hr.xml"));
            Assert.Contains(SecurityHelper.Encrypt3DES("kq-123"), stored);
            Assert.Contains(SecurityHelper.Encrypt3DES("site-456"), stored);
            Assert.DoesNotContain("kq-123", stored);
            Assert.DoesNotContain("site-456", stored);
            // A second Start on the same file reads both values back plain.
            var os2 = Start("hr.xml");
            Assert.Equal("kq-123", os2.FindObject<Yuangong>(null).KaoqinMima);
            Assert.Equal("site-456", MelviriaZhanghao.GetMelviriaZhanghao(os2).Password);

            // Saved again in the same object space, they stay plain there and are encrypted once.
            var y = os2.FindObject<Yuangong>(null);
            var z = MelviriaZhanghao.GetMelviriaZhanghao(os2);
            // Another field changes before each commit so both objects are saved again; a third
            // Start then shows that the file still decrypts to the plain values after two saves.
            y.Name = "甲"; z.Login = "hr";
            os2.CommitChanges();
            Assert.Equal("kq-123", y.KaoqinMima);
            Assert.Equal("site-456", z.Password);
            y.Name = "乙"; z.Login = "hr2";
            os2.CommitChanges();
            var os3 = Start("hr.xml");
            Assert.Equal("kq-123", os3.FindObject<Yuangong>(null).KaoqinMima);
            Assert.Equal("site-456", MelviriaZhanghao.GetMelviriaZhanghao(os3).Password);
        }

        /// <summary>
        /// Starting twice on the same file runs the updater twice, yet each type still has exactly
        /// one record.
        /// </summary>
        [Fact]
        public void The_updater_makes_one_account_contact_and_config_record()
        {
            Start("hr.xml");
            var os = Start("hr.xml");
            Assert.Equal(1, os.GetObjectsCount(typeof(MelviriaZhanghao), null));
            Assert.Equal(1, os.GetObjectsCount(typeof(LianxiMelviria), null));
            Assert.Equal(1, os.GetObjectsCount(typeof(Config), null));
        }

        /// <summary>
        /// The new, unsaved account offers both saved employees. Once y1 is bound to a committed
        /// account, a new account in a fresh space offers y2 alone.
        /// </summary>
        [Fact]
        public void GongziZhangtao_offers_only_employees_without_an_account()
        {
            var os = Start();
            var y1 = os.CreateObject<Yuangong>();
            var y2 = os.CreateObject<Yuangong>();
            os.CommitChanges();
            var g = os.CreateObject<GongziZhangtao>();
            Assert.Equal(2, g.DataSourceForYuangong.Count);
            g.Yuangong = y1;
            os.CommitChanges();

            var ds = Space().CreateObject<GongziZhangtao>().DataSourceForYuangong;
            Assert.Single(ds);
            Assert.Equal(y2.Oid, ds[0].Oid);
        }

        /// <summary>
        /// Encryption changes the text and decrypts back, Chinese characters included. Input that
        /// is not Base64, or null, decrypts to an empty string rather than throwing.
        /// </summary>
        [Fact]
        public void SecurityHelper_round_trips_and_reads_bad_input_as_empty()
        {
            string e = SecurityHelper.Encrypt3DES("abc123");
            Assert.NotEqual("abc123", e);
            Assert.Equal("abc123", SecurityHelper.Decrypt3DES(e));
            Assert.Equal("考勤密码abc", SecurityHelper.Decrypt3DES(SecurityHelper.Encrypt3DES("考勤密码abc")));
            Assert.Equal("", SecurityHelper.Decrypt3DES("not base64!"));
            Assert.Equal("", SecurityHelper.Decrypt3DES(null));
        }
    }
}
