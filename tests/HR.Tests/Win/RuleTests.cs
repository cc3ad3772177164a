/*
 * Exercises records through the real views: records are created from a list's New action, editors
 * are filled, Save is run, and the validation messages are read back one per line. Some steps
 * drive WinForms controls directly, such as clicking a date editor's check box through its
 * protected mouse handlers, or opening a combo box before reading its items. Other steps set
 * object properties and then check which editors become read-only. Each test gets its own WinApp,
 * because xUnit creates a new class instance per test and disposes it afterwards. Records that
 * other views need are made through a separate object space and committed first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Validation;
using DevExpress.XtraEditors;
using HR.Module.Info;
using HR.Module.Kaoqin;
using HR.Module.Melviria;
using HR.Module.Renshi;
using HR.Module.Xinchou;
using Xunit;
using ListView = DevExpress.ExpressApp.ListView;

namespace HR.Tests.Win
{
    // Records made, edited and deleted through the views and standard actions; the save rules and editor states.
    public class RuleTests : IDisposable
    {
        readonly WinApp w = new WinApp();
        public void Dispose() => w.Dispose();

        /// <summary>
        /// This cast holds only while a detail view is showing, that is, after New or after SetView
        /// with a detail view.
        /// </summary>
        DetailView View => (DetailView)w.Main.View;
        Control Editor(string member) => (Control)View.FindItem(member).Control;
        bool Editable(string member) => View.FindItem(member).AllowEdit;

        /// <summary>
        /// The list view is found by navigation item Id, which is the type name followed by
        /// "_ListView"; the New action then replaces the main view with a detail view of the new
        /// object.
        /// </summary>
        T New<T>() where T : class
        {
            w.Open(typeof(T).Name + "_ListView");
            w.Run("New");
            return (T)View.CurrentObject;
        }

        /// <summary>
        /// A successful save gives an empty list. A ValidationException gives one string per line
        /// of its message, in the order of the message, so tests can compare the exact set of
        /// broken rules.
        /// </summary>
        IList<string> Save()
        {
            try { w.Run("Save"); return new string[0]; }
            catch (ValidationException e) { return e.Message.Split(new[] { Environment.NewLine }, StringSplitOptions.None); }
        }

        IList<string> SaveNew<T>(Action<T> fill) where T : class
        {
            fill(New<T>());
            return Save();
        }

        // A click in a date editor's check box: Mono's DateTimePicker toggles Checked on the MouseDown.
        static void Tick(Control date)
        {
            // Both handlers get a left click at x = 8, halfway down the control, which is where
            // the check box sits; they are protected, so reflection is used to reach them.
            foreach (var m in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(date, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 8, date.Height / 2, 0) });
        }

        static string[] Choices(Control editor)
        {
            // The list is dropped down and closed the way a user would open it, and only then are
            // its items read as text.
            var c = (ComboBox)editor;
            c.DroppedDown = true;
            c.DroppedDown = false;
            return c.Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        /// <summary>
        /// The employee is created unsaved in the given object space; without a hetongZhongzhi
        /// argument it gets default(DateTime).
        /// </summary>
        Yuangong Yg(ObjectSpace os, string name, DateTime hetongZhongzhi = default(DateTime))
        {
            var y = os.CreateObject<Yuangong>();
            y.Name = name;
            y.HetongZhongzhi = hetongZhongzhi;
            return y;
        }

        [Fact]
        public void ALookupIsCreatedEditedAndDeletedThroughItsList()
        {
            New<DocCategory>();
            Editor("Name").Text = "合同";
            Assert.Empty(Save());
            Editor("Name").Text = "劳动合同";
            Assert.Empty(Save());
            // Going back shows the list; the record saved twice appears there once, with its
            // second name.
            w.Run("NavigateBack");
            var list = (ListView)w.Main.View;
            var m = Assert.IsType<DocCategory>(Assert.Single(list.CollectionSource.List));
            Assert.Equal("劳动合同", m.Name);
            w.Run("Delete", m);
            Assert.Empty(list.CollectionSource.List);
            Assert.Null(w.Os().FindObject<DocCategory>(null));
        }

        [Fact]
        public void SavingIsStoppedByTheRulesMessages()
        {
            // Clicking only the start date's check box still leaves two rules broken, and both are
            // reported in this order.
            Assert.Equal(new[] { "请选择员工", "请输入合同开始日期" }, SaveNew<Hetong>(h => Tick(Editor("KaishiRiqi"))));
            Assert.Equal(new[] { "请选择部门" }, SaveNew<Zhiwei>(z => z.Name = "会计"));
            Assert.Empty(SaveNew<Yuangong>(y => y.KaoqinZhanghao = "001"));
            // Saving a second employee with the same attendance account is refused.
            Assert.Equal(new[] { "已存在相同考勤账号，请修改" }, SaveNew<Yuangong>(y => y.KaoqinZhanghao = "001"));
            New<Yuangong>().KaoqinZhanghao = "001";
            // Adding a reward row through the detail list's own new button does not get past the
            // duplicate-account rule.
            Descendants(Editor("JiangliMX")).OfType<Button>().First(b => b.Text == "新建").PerformClick();
            Assert.Equal(new[] { "已存在相同考勤账号，请修改" }, Save());
            // Two employees with no attendance account both save, so an empty account is not
            // treated as a duplicate.
            Assert.Empty(SaveNew<Yuangong>(y => { }));
            Assert.Empty(SaveNew<Yuangong>(y => { }));

            var os = w.Os();
            var z = os.FindObject<MelviriaZhanghao>(null);
            z.Login = "hr"; z.Password = "pw";
            w.Main.SetView(w.App.CreateDetailView(os, z));
            // The account record with a login and password but no key is refused with a single
            // message.
            Assert.Equal(new[] { "请输入账号密匙" }, Save());

            var b = New<Banduan>();
            b.ShangbanShijian = TimeSpan.FromHours(9);
            // Equal start and end times are refused unless the shift is marked as crossing into
            // the next day.
            b.XiabanShijian = TimeSpan.FromHours(9);
            Assert.Equal(new[] { "下班时间应大于上班时间" }, Save());
            b.IsKuatian = true;
            Assert.Empty(Save());

            // The employee saved earlier with account 001 is fetched and then moved into each new
            // view's object space.
            var y1 = w.Os().FindObject<Yuangong>(DevExpress.Data.Filtering.CriteriaOperator.Parse("KaoqinZhanghao = '001'"));
            Assert.Empty(SaveNew<GongziZhangtao>(g => g.Yuangong = View.ObjectSpace.GetObject(y1)));
            // A second salary account for the same employee is refused.
            Assert.Equal(new[] { "一个员工仅可以创建一个工资账套" }, SaveNew<GongziZhangtao>(g => g.Yuangong = View.ObjectSpace.GetObject(y1)));
        }

        [Fact]
        public void ATickedContractEndIsStoredAndCopiedToItsTerminationDate()
        {
            var os = w.Os();
            var y = Yg(os, "甲");
            os.CommitChanges();
            New<Hetong>().Yuangong = View.ObjectSpace.GetObject(y);
            // Clicking the end date's check box is the only date input; after saving, the end date
            // and the termination date both hold today.
            Tick(Editor("JieshuRiqi"));
            Assert.Empty(Save());
            var h = w.Os().FindObject<Hetong>(null);
            Assert.Equal(new[] { DateTime.Today, DateTime.Today }, new[] { h.JieshuRiqi.Date, h.ZhongzhiRiqi.Date });
        }

        [Fact]
        public void EditorsAreEnabledByTheRecordsState()
        {
            New<Hetong>();
            // The end date can be edited by default. It becomes read-only once the term type is
            // WuGudingQixian, and editable again with WanchengRenwu.
            Assert.True(Editable("JieshuRiqi"));
            ((ComboBox)Editor("QixianLeixing")).SelectedItem = QixianLeixing.WuGudingQixian;
            Assert.False(Editable("JieshuRiqi"));
            ((ComboBox)Editor("QixianLeixing")).SelectedItem = QixianLeixing.WanchengRenwu;
            Assert.True(Editable("JieshuRiqi"));

            var os = w.Os();
            Yg(os, "甲");
            os.CommitChanges();
            var g = New<GongziZhangtao>();
            Assert.True(Editable("Yuangong"));
            g.Yuangong = View.ObjectSpace.GetObject(os.FindObject<Yuangong>(null));
            Assert.Empty(Save());
            // Once the salary account is saved, its employee can no longer be changed;
            // JishuiGongzi locks while ShijiJishui is checked.
            Assert.False(Editable("Yuangong"));
            Assert.True(Editable("JishuiGongzi"));
            ((CheckBox)Editor("ShijiJishui")).Checked = true;
            Assert.False(Editable("JishuiGongzi"));
            ((CheckBox)Editor("ShijiJishui")).Checked = false;
            Assert.True(Editable("JishuiGongzi"));

            New<PaibanBanduan>();
            // The two overtime editors open only when IsJiaban is ticked.
            Assert.False(Editable("JiabanLeixing") || Editable("JiabanGongshibi"));
            ((CheckBox)Editor("IsJiaban")).Checked = true;
            Assert.True(Editable("JiabanLeixing") && Editable("JiabanGongshibi"));

            New<DiaogangDiaozhi>();
            // On a new transfer record, YuanBumen cannot be edited.
            Assert.False(Editable("YuanBumen"));
        }

        [Fact]
        public void TheEmployeeListsLeaveOutThoseWithAContractOrAnAccount()
        {
            var os = w.Os();
            // The first employee's contract ends a year from now, the second one's ended
            // yesterday, and the third has a salary account.
            Yg(os, "甲", DateTime.Today.AddYears(1));
            Yg(os, "乙", DateTime.Today.AddDays(-1));
            os.CreateObject<GongziZhangtao>().Yuangong = Yg(os, "丙");
            os.CommitChanges();
            New<Hetong>();
            // The contract list leaves out only the employee whose contract is still running; the
            // blank entry is the empty choice.
            Assert.Equal(new[] { "", "丙", "乙" }, Choices(Editor("Yuangong")).OrderBy(s => s));
            New<GongziZhangtao>();
            // The salary-account list leaves out only the employee who already has an account.
            Assert.Equal(new[] { "", "乙", "甲" }, Choices(Editor("Yuangong")).OrderBy(s => s));
        }

        [Fact]
        public void TheOvertimeReportListsTheItemsOfTheDatesAndEmployeeAskedFor()
        {
            var os = w.Os();
            Yuangong a = Yg(os, "甲"), b = Yg(os, "乙");
            // Each tuple gives an employee, a day counted from 1 March 2026 and an overtime flag.
            // Day 32 lands on 1 April, because AddDays(32 - 1) is added to 1 March.
            foreach (var r in new[] { Tuple.Create(a, 31, true), Tuple.Create(b, 5, true), Tuple.Create(a, 6, false), Tuple.Create(a, 32, true) })
            {
                var j = os.CreateObject<KaoqinJieguo>();
                j.Yuangong = r.Item1;
                j.GongzuoRi = new DateTime(2026, 3, 1).AddDays(r.Item2 - 1);
                var i = os.CreateObject<KaoqinJieguoItem>();
                i.IsJiaban = r.Item3;
                j.KaoqinJieguoItemMx.Add(i);
            }
            os.CommitChanges();
            // This answer is queued before Open, because Open, unlike Run, does not wait for
            // queued answers. It sets the first two date pickers to 1 and 31 March, picks the
            // first employee and clicks OK.
            w.Answer<XtraForm>(f =>
            {
                var dates = Descendants(f).OfType<DateTimePicker>().ToArray();
                dates[0].Value = new DateTime(2026, 3, 1);
                dates[1].Value = new DateTime(2026, 3, 31);
                var who = Descendants(f).OfType<ComboBox>().Single();
                Choices(who);
                who.SelectedItem = who.Items.Cast<object>().Single(i => i.ToString() == "甲");
                ((Button)f.Controls.Find("OK", true).Single()).PerformClick();
            });
            var v = (ListView)w.Open("加班明细");
            // Only the 31 March overtime item of the chosen employee remains: the other employee,
            // the item without overtime and the 1 April item are all left out.
            var item = Assert.IsType<KaoqinJieguoItem>(Assert.Single(v.CollectionSource.List));
            Assert.Equal(new DateTime(2026, 3, 31), item.KaoqinJieguo.GongzuoRi);
            Assert.Equal("甲", item.KaoqinJieguo.Yuangong.Name);
            // The grid's KaoqinJieguo column shows the employee's name.
            Assert.Equal("甲", ((DataGridView)v.Control).Rows[0].Cells["KaoqinJieguo"].Value);
        }

        /// <summary>
        /// Depth-first, each control listed before its own children.
        /// </summary>
        static IEnumerable<Control> Descendants(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
    }
}
