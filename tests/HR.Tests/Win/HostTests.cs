/*
 * Drives the Windows module through WinApp: it opens navigation items and views, runs actions,
 * clicks controls on the job-posting panel, and reads results back through a fresh object space.
 * Most tests own their WinApp in a using block, so nothing carries over between them. ModesProbe
 * builds an editor directly, with no application at all.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Goodjob.Software.ServiceLayer;
using HR.Module.Device;
using HR.Module.Info;
using HR.Module.Kaoqin;
using HR.Module.Melviria;
using HR.Module.Misc;
using HR.Module.Renshi;
using HR.Module.Reports;
using HR.Module.Win;
using HR.Module.Win.EditorEx;
using HR.Module.Win.UserControls;
using Xunit;
using ListView = DevExpress.ExpressApp.ListView;

namespace HR.Tests.Win
{
    // The Windows module's hosts, lists and editors.
    public class HostTests
    {
        /// <summary>
        /// Finds the posting panel on any open form. It returns null when none is open and throws
        /// if more than one is open.
        /// </summary>
        static xuc_FabuZhaopin Panel() => Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<xuc_FabuZhaopin>()).SingleOrDefault();

        [Fact]
        public void PostingAJobShowsThePanelWhoseButtonOpensThePostingPage()
        {
            using (var w = new WinApp())
            {
                // The expected address comes from Header.Url with fixed arguments, and the click
                // after w.Account must open exactly this address, once.
                var url = new Header().Url("hr", "pw", 0, 1, 7, -1, "", 1, -1);
                w.Open("FabuZhaopin");
                var uc = Panel();
                uc.btn_FabuZhaopin.PerformClick();
                // Before any account is set, the click only shows the tip and opens nothing, as
                // the later single-entry Opened list confirms.
                Assert.Equal("尚未正确设置俊才账号！", uc.lbl_tips.Text);
                w.Account();
                uc.btn_FabuZhaopin.PerformClick();
                Assert.Equal(new[] { url }, w.Opened());
                Assert.Equal("已打开发布招聘网页", uc.lbl_tips.Text);
            }
        }

        [Fact]
        public void WithItsBoxCheckedTheItemOpensThePostingPageDirectly()
        {
            using (var w = new WinApp())
            {
                w.Account();
                var url = new Header().Url("hr", "pw", 0, 1, 7, -1, "", 1, -1);
                w.Open("FabuZhaopin");
                // Ticking the box is stored in Config at once, with no save step in between.
                Panel().chk_Zhijiedakai.Checked = true;
                Assert.True(w.Os().FindObject<Config>(null).ZhijieDakaiFabuZhaopin);
                Panel().FindForm().Close();
                w.Open("FabuZhaopin");
                // With the setting on, opening the item again shows no panel and goes straight to
                // the page, giving the one opened address.
                Assert.Null(Panel());
                Assert.Equal(new[] { url }, w.Opened());
            }
        }

        [Fact]
        public void TheResignationSummaryCountsLeaversPerDepartmentAndType()
        {
            using (var w = new WinApp())
            {
                var os = w.Os();
                Func<string, Bumen> bumen = n => { var b = os.CreateObject<Bumen>(); b.Name = n; return b; };
                Func<string, LizhiFangshi> fangshi = n => { var f = os.CreateObject<LizhiFangshi>(); f.Name = n; return f; };
                Bumen sales = bumen("销售部"), market = bumen("市场部");
                LizhiFangshi quit = fangshi("辞职"), fired = fangshi("辞退");
                // Five employees: sales has 2 quits and 1 fired, market has 1 quit, and one market
                // employee has no leave type and DateTime.MinValue as date and must not be
                // counted.
                foreach (var x in new[] { Tuple.Create(sales, quit), Tuple.Create(sales, quit), Tuple.Create(sales, fired), Tuple.Create(market, quit), Tuple.Create(market, (LizhiFangshi)null) })
                {
                    var y = os.CreateObject<Yuangong>();
                    y.Bumen = x.Item1;
                    y.LizhiFangshi = x.Item2;
                    y.LizhiRiqi = x.Item2 == null ? DateTime.MinValue : new DateTime(2026, 11, 30);
                }
                // A stale summary row is saved first. The expected list lacks it, so opening the
                // view rebuilds the rows rather than adding to them.
                os.CreateObject<YuangongLizhiFangshi_G>().Bumen = "旧";
                os.CommitChanges();
                var v = (ListView)w.Open("员工离职分类汇总");
                Assert.Equal(new[] { "市场部/辞职/1", "销售部/辞职/2", "销售部/辞退/1" },
                    v.CollectionSource.List.Cast<YuangongLizhiFangshi_G>().Select(r => r.Bumen + "/" + r.LizhiFangshi + "/" + r.Shuliang).OrderBy(s => s));
                // BumenKey holds the department's Oid as a string, checked here on the single
                // fired row.
                Assert.Equal(sales.Oid.ToString(), w.Os().FindObject<YuangongLizhiFangshi_G>(DevExpress.Data.Filtering.CriteriaOperator.Parse("LizhiFangshi = '辞退'")).BumenKey);
            }
        }

        [Fact]
        public void GetYuangongByBumenGivesEveryoneForTheTopNodeElseTheDepartments()
        {
            using (var w = new WinApp())
            {
                var os = w.Os();
                var sales = os.CreateObject<Bumen>();
                os.CreateObject<Yuangong>().Name = "甲";
                var y = os.CreateObject<Yuangong>();
                y.Name = "乙";
                y.Bumen = sales;
                os.CommitChanges();
                var h = new DataHelper(w.Os());
                // Guid.Empty as the department returns all employees, including one with no
                // department. An unknown Guid returns null, not an empty list.
                Assert.Equal(2, h.GetYuangongByBumen(Guid.Empty, Guid.Empty).Count);
                Assert.Equal("乙", h.GetYuangongByBumen(sales.Oid, Guid.Empty).Single().Name);
                Assert.Null(h.GetYuangongByBumen(Guid.NewGuid(), Guid.Empty));
            }
        }

        [Fact]
        public void TheTodayListShowsOnlyTodaysWatchEntries()
        {
            using (var w = new WinApp())
            {
                var os = w.Os();
                // Two entries lie just outside today (23:59 yesterday and the next midnight) and
                // two at its bounds. Only midnight today and 23:59 today should remain.
                foreach (var d in new[] { DateTime.Today.AddMinutes(-1), DateTime.Today, DateTime.Today.AddDays(1).AddMinutes(-1), DateTime.Today.AddDays(1) })
                    os.CreateObject<YuangongGuanzhu>().FashengRiqi = d;
                os.CommitChanges();
                var v = (ListView)w.Open("YuangongGuanzhu_ListView_Filter_Today");
                Assert.Equal(new[] { DateTime.Today, DateTime.Today.AddDays(1).AddMinutes(-1) },
                    v.CollectionSource.List.Cast<YuangongGuanzhu>().Select(g => g.FashengRiqi).OrderBy(d => d));
            }
        }

        [Fact]
        public void ThePunchsIpEditorRefusesAnOctetAbove255()
        {
            using (var w = new WinApp())
            {
                w.Open("QiankaJilu_ListView");
                w.Run("New");
                var v = (DetailView)w.Main.View;
                var box = (TextEdit)Assert.IsType<IPPropertyEditor>(v.FindItem("IP")).Control;
                Assert.True(box.Focus());
                box.Text = "10.0.0.25";
                box.Text = "10.0.0.256";
                w.Run("Save");
                Assert.Equal("10.0.0.25", box.Text);
                Assert.Equal("10.0.0.25", w.Os().FindObject<QiankaJilu>(null).IP);
            }
        }

        /// <summary>
        /// Subclass that exposes the editor's protected repository-item methods. The DictionaryNode
        /// is made with GetUninitializedObject, so none of its constructors runs.
        /// </summary>
        class ModesProbe : TongxunFangshiComboBoxPropertyEditor
        {
            public ModesProbe() : base(typeof(object), (DictionaryNode)FormatterServices.GetUninitializedObject(typeof(DictionaryNode))) { }
            public RepositoryItemComboBox Item()
            {
                // The item is created and then set up by the editor's own methods, so the test
                // sees the entries and style those methods produce.
                var i = (RepositoryItemComboBox)CreateRepositoryItem();
                SetupRepositoryItem(i);
                return i;
            }
        }

        [Fact]
        public void TheCommunicationModeEditorOffersTheDeviceModes()
        {
            var item = new ModesProbe().Item();
            // A blank entry comes before the modes from Common.CommunicationModes, and
            // HideTextEditor allows picking from the list only.
            Assert.Equal(new[] { "" }.Concat(Common.CommunicationModes), item.Items.Cast<string>());
            Assert.Equal(TextEditStyles.HideTextEditor, item.TextEditStyle);
        }

        [Fact]
        public void UpdatingContactDetailsCopiesTheSitesServiceContacts()
        {
            // The site XML supplies five service-contact attributes, which the update copies into
            // the LianxiMelviria record, one field each.
            using (var w = new WinApp(WinApp.Site("<User ServiceSalerName='王丽' ServiceSalerPhone='0755-1' Fax='0755-2' HotPhone='400-8' HomePhone='0755-0' />")))
            {
                w.Account();
                w.Open("LianxiMelviria_ListView");
                w.Run("ShoudongGengxin_SimpleAction");
                var l = w.Os().FindObject<LianxiMelviria>(null);
                // The order pairs each attribute with its field: ServiceSalerName,
                // ServiceSalerPhone, Fax, HotPhone, HomePhone.
                Assert.Equal(new[] { "王丽", "0755-1", "0755-2", "400-8", "0755-0" }, new[] { l.KehuZhuanyuan, l.ZhixianDianhua, l.Chuanzhen, l.TongyiTouSuRexian, l.ZongjiHaoma });
                Assert.Equal(new[] { "联系星河信息已更新！" }, w.Messages);
            }
        }
    }
}
