/*
 * Checks the main window's status bar: a welcome caption, and a news link whose caption and Tag
 * come from the site's Article elements. Clicking the link opens its page through the recording
 * xdg-open. The link keeps changing on its own timer, and that timer must not be doubled by a view
 * change.
 */
using System.Linq;
using System.Reflection;
using HR.Module.Win.Controller;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.XtraBars;
using Xunit;

namespace HR.Tests.Win
{
    public class ShellTests
    {
        /// <summary>
        /// Two articles, so the link may show either one at any turn.
        /// </summary>
        const string News = "<Article Title='春季招聘会' UrlPath='news/1.html' /><Article Title='最低工资调整' UrlPath='news/2.html' />";

        [Fact]
        public void StatusBarWelcomesAndShowsTheSiteNewsAsALinkThatOpensItsPage()
        {
            // The controller keeps the site's news for the whole process: let this test's site fill it.
            typeof(CustomizeWindowStatusMessages_WindowController).GetField("newsList", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            using (var w = new WinApp(WinApp.Site(rest: News)))
            {
                var bar = ((XtraFormTemplateBase)w.Main.Template).BarManager.Bars.Single(b => b.BarName == "StatusBar");
                Assert.Contains("欢迎使用嘉禾人力资源管理系统!", bar.ItemLinks.Select(l => l.Item.Caption));
                BarItem news = null;
                // Waits up to 11 seconds for the news item to appear.
                WinApp.Pump(() => (news = bar.ItemLinks.Select(l => l.Item).FirstOrDefault(i => i.Name == "News")) != null, 11000);
                Assert.NotNull(news);
                // The Tag is the site base URL followed by the UrlPath of whichever article the
                // caption shows.
                Assert.Equal(news.Caption == "春季招聘会" ? "http://127.0.0.1:8080/news/1.html" : "http://127.0.0.1:8080/news/2.html", news.Tag);
                bar.Items["News"].PerformClick();
                Assert.Equal(new[] { news.Tag }, w.Opened());

                // A view change starts no second timer: the next turn of the link is the only one.
                WinApp.Pump(() => false, 1000);
                w.Open("Bumen_ListView");
                news.Tag = null;
                // After Tag is cleared, the next turn must set it again within 11 seconds.
                WinApp.Pump(() => news.Tag != null, 11000);
                Assert.NotNull(news.Tag);
                news.Tag = null;
                // No further turn may come within 3 seconds.
                WinApp.Pump(() => news.Tag != null, 3000);
                Assert.Null(news.Tag);
            }
        }
    }
}
