/*
 * Adds a fixed welcome line to the main window's status messages and rotates article headlines
 * through a clickable item on the window's status bar. When the controller activates, it hooks the
 * WindowTemplateController status-message event and the window's ViewChanged event. On a view
 * change the article list is fetched into a static field if it is still null. ShowNewsFormMelviria
 * then starts a 10-second timer that calls RenderLink and a 20-minute timer that calls
 * UpdateSoftLogin once. RenderLink advances a static index through the list and creates or updates
 * a bar item named "News" whose Tag holds the article URL, which OpenPage reads on click.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win.Templates;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Collections;
using DevExpress.XtraEditors;
using Goodjob.Software.ServiceLayer.SoftService;
using System.Drawing;
using Goodjob.Software.ServiceLayer;
using System.Diagnostics;
using System.Collections.Generic;
using HR.Module;

namespace HR.Module.Win.Controller
{
	public class CustomizeWindowStatusMessages_WindowController : WindowController
	{
        public CustomizeWindowStatusMessages_WindowController()
        {
            InitializeComponent();
            RegisterActions(this.components);
            // Limits the controller to the main window, so the status bar work below happens only
            // there.
            this.TargetWindowType = WindowType.Main;

            // The hookups are done in Activated rather than here because the handler reads Frame
            // and Window.
            this.Activated += new EventHandler(CustomizeWindowStatusMessages_WindowController_Activated);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #endregion

        WindowTemplateController controller;
        System.Windows.Forms.Timer newsTimer;

        void CustomizeWindowStatusMessages_WindowController_Activated(object sender, EventArgs e)
        {
            controller = Frame.GetController<WindowTemplateController>();
            // The welcome line is added through this event of the frame's
            // WindowTemplateController.
            controller.CustomizeWindowStatusMessages += new EventHandler<CustomizeWindowStatusMessagesEventArgs>(controller_CustomizeWindowStatusMessages);
            
            Window.ViewChanged += new EventHandler(Window_ViewChanged);
        }

        void Window_ViewChanged(object sender, EventArgs e)
        {
            try
            {
                // newsList is static, so one fetched list is shared by all instances; if the fetch
                // throws, the empty catch leaves it null and the next view change tries again.
                if (newsList == null)
                {
                    newsList = MelviriaHelper.GetArticleInfoList();
                }
                // Called on every view change, but it creates timers only while newsTimer is still
                // null.
                ShowNewsFormMelviria();
            }
            catch { }
        }

        void controller_CustomizeWindowStatusMessages(object sender, CustomizeWindowStatusMessagesEventArgs e)
        {
            // Adds the same fixed line each time the event is raised.
            e.StatusMessages.Add("欢迎使用嘉禾人力资源管理系统!");            
        }

                
        /// <summary>
        /// Starts at -1 so the first RenderLink tick raises it to 0 and shows the first article.
        /// </summary>
        private static int MelviriaNewsIndex = -1;
        private static int MelviriaNewsCount = 0;
        private static IList<ArticleInfo> newsList = null;

        private void ShowNewsFormMelviria()
        {
            XtraFormTemplateBase xtraForm = Window.Template as XtraFormTemplateBase;
            // Only an XtraFormTemplateBase with a current view is searched for the status bar;
            // otherwise nothing is created and a later view change retries.
            if (xtraForm != null && Window.View != null)
            {
                if (xtraForm.BarManager != null)
                {
                    foreach (Bar bar in xtraForm.BarManager.Bars)
                    {
                        // The timers are made once per controller; later view changes leave them running.
                        if (bar.BarName == "StatusBar" && newsTimer == null)
                        {
                            // Assigning newsTimer inside the loop also keeps a second bar named
                            // "StatusBar" from getting its own timers.
                            System.Windows.Forms.Timer t = newsTimer = new System.Windows.Forms.Timer();
                            // 10000 ms, so the headline advances every 10 seconds.
                            t.Interval = 10000;
                            // The lambda captures this bar, so every tick writes to the status bar
                            // found here.
                            t.Tick += (obj, args) => { RenderLink(t, bar); };
                            t.Start();

                            System.Windows.Forms.Timer t2 = new System.Windows.Forms.Timer();
                            // 20 × 60 × 1000 = 1,200,000 ms, which is 20 minutes; UpdateSoftLogin
                            // stops t2 on its first tick, so it runs once.
                            t2.Interval = 20 * 60 * 1000;
                            t2.Tick += (obj, args) => { UpdateSoftLogin(t2); };
                            t2.Start();                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads newsList into a local and wraps the index: with 3 articles and index 2, it rises
        /// to 3, exceeds Count - 1 = 2 and resets to 0. A null or empty list leaves the bar
        /// unchanged.
        /// </summary>
        private void RenderLink(Timer t, Bar bar)
        {
            DevExpress.XtraBars.BarItem link = null;

            IList<ArticleInfo> l = newsList;
            if (l != null && l.Count > 0)
            {
                // Count is re-read on each tick so the wrap follows the list's current size.
                MelviriaNewsCount = l.Count;
                MelviriaNewsIndex++;
                if (MelviriaNewsIndex > MelviriaNewsCount - 1)
                {
                    MelviriaNewsIndex = 0;
                }

                ArticleInfo ai = l[MelviriaNewsIndex];

                // Reuses the existing item named "News" so only one headline sits on the bar; the
                // loop stops at the first match.
                foreach (DevExpress.XtraBars.BarItemLink barItemLink in bar.ItemLinks)
                {
                    if (barItemLink.Item.Name == "News")
                    {
                        link = barItemLink.Item;
                        link.Caption = ai.Title;
                        link.Tag = ai.UrlPath;
                        break;
                    }
                }

                // On the first tick no item exists yet, so it is created underlined and
                // right-aligned and gets the click handler once; later ticks take the branch
                // above.
                if (link == null)
                {
                    link = new DevExpress.XtraBars.BarStaticItem();
                    link.Name = "News";
                    link.Caption = ai.Title;
                    link.Tag = ai.UrlPath;
                    link.Appearance.Font = new Font(link.Appearance.Font, FontStyle.Underline);
                    link.Alignment = BarItemLinkAlignment.Right;
                    bar.ItemLinks.Add(link);
                    link.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OpenPage);
                }
            }
        }

        /// <summary>
        /// Shows the wait cursor while the page is opened and restores the default afterwards.
        /// </summary>
        private void OpenPage(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Appending "" turns a null Tag into an empty string, which TryCreate rejects; only
            // absolute http or https addresses reach MelviriaHelper.OpenPage.
            string url = e.Item.Tag + "";
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                MelviriaHelper.OpenPage(uri.AbsoluteUri);
            }
            Cursor.Current = Cursors.Default;
        }

        private void UpdateSoftLogin(Timer t)
        {
            // Creates a new object space for the call, then stops the timer so the call is not
            // repeated.
            MelviriaHelper.UpdateSoftLogin(Application.CreateObjectSpace());
            t.Stop();
        }
	}
}
