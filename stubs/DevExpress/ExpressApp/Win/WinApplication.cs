// Stand-in for XAF's Windows shell: the application, its main window, report dialogs and errors.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Reports;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace DevExpress.ExpressApp
{
    public partial class XafApplication
    {
        internal static readonly Font UiFont = new Font("WenQuanYi Micro Hei", 9f);
        public Window MainWindow { get; private set; }

        public Window ShowMainWindow()
        {
            MainWindow = new Window(this, WindowType.Main);
            var form = new XtraFormTemplateBase(MainWindow) { Text = ApplicationName };
            MainWindow.Template = form;
            form.Show();
            var first = MainWindow.GetController<ShowNavigationItemController>()?.ShowNavigationItemAction;
            var item = first?.Items.SelectMany(g => g.Items).FirstOrDefault(i => i.Data is string);
            if (item != null) first.DoExecute(item);
            return MainWindow;
        }

        public void Start()
        {
            Application.ThreadException += (s, e) => HandleException(e.Exception);
            try { Application.Run(ShowMainWindow().Template); }
            catch (Exception e) { HandleException(e); }
        }

        public void HandleException(Exception e) => XtraMessageBox.Show(e.Message, "错误");

        internal void ShowReport(Window w, XElement r)
        {
            var t = FindType((string)r.Attribute("Class"));
            var pt = FindType((string)r.Attribute("Parameters"));
            var lv = CreateListView(CreateObjectSpace(), t);
            lv.Caption = (string)r.Attribute("Caption");
            if (pt != null)
            {
                var os = CreateObjectSpace();
                var p = (ReportParametersObjectBase)os.CreateObject(pt);
                var dv = CreateDetailView(os, p);
                dv.CreateControls();
                using (var f = new XtraForm { Text = lv.Caption, Font = UiFont, Size = new Size(560, 300), StartPosition = FormStartPosition.CenterParent })
                {
                    var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Name = "OK" };
                    var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Name = "Cancel" };
                    var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                    bar.Controls.AddRange(new Control[] { cancel, ok });
                    var c = (Control)dv.Control;
                    c.Dock = DockStyle.Fill;
                    f.Controls.Add(c);
                    f.Controls.Add(bar);
                    f.AcceptButton = ok; f.CancelButton = cancel;
                    if (f.ShowDialog(w.Template) != DialogResult.OK) return;
                }
                lv.CollectionSource.Criteria["Report"] = p.GetCriteria();
                lv.CollectionSource.Sorting = p.GetSorting();
                lv.Refresh();
            }
            w.SetView(lv);
        }
    }
}

namespace DevExpress.ExpressApp.Win
{
    /// <summary>
    /// Empty in this stub, so every member comes from the XafApplication stub, while XAF's
    /// WinApplication adds its own Windows-specific members.
    /// </summary>
    public class WinApplication : XafApplication { }
}

namespace DevExpress.ExpressApp.Win.Templates
{
    public class XtraFormTemplateBase : XtraForm
    {
        readonly Window window;
        readonly TreeView nav = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false };
        readonly ToolStrip tools = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        readonly Panel body = new Panel { Dock = DockStyle.Fill };
        readonly Bar status = new Bar { BarName = "StatusBar", Dock = DockStyle.Bottom };
        readonly List<BarItem> messages = new List<BarItem>();

        internal XtraFormTemplateBase(Window w)
        {
            window = w;
            Font = XafApplication.UiFont;
            Size = new Size(1000, 680);
            BarManager.Bars.Add(status);
            Controls.Add(body);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(nav);
            Controls.Add(tools);
            Controls.Add(status);
            var a = w.GetController<ShowNavigationItemController>()?.ShowNavigationItemAction;
            if (a != null)
            {
                foreach (var g in a.Items)
                {
                    var n = nav.Nodes.Add(g.Caption);
                    foreach (var i in g.Items) n.Nodes.Add(new TreeNode(i.Caption) { Tag = i });
                }
                foreach (TreeNode n in nav.Nodes) if (n.Text != "Default") n.Expand();
                nav.NodeMouseClick += (s, e) => { if (e.Node.Tag is ChoiceActionItem i) Run(() => a.DoExecute(i)); };
            }
            w.ViewChanged += (s, e) => ShowView();
        }

        public BarManager BarManager { get; } = new BarManager();

        void Run(Action a)
        {
            try { Cursor = Cursors.WaitCursor; a(); }
            catch (Exception ex) { window.Application.HandleException(ex); }
            finally { Cursor = Cursors.Default; }
            ShowTools();
        }

        void ShowView()
        {
            body.Controls.Clear();
            var v = window.View;
            if (v?.Control is Control c) { c.Dock = DockStyle.Fill; body.Controls.Add(c); }
            Text = window.Application.ApplicationName + (v == null ? "" : " - " + v.Caption);
            ShowTools();
        }

        void ShowTools()
        {
            tools.Items.Clear();
            // Only active SimpleActions get toolbar buttons here, so single-choice, popup-window
            // and parametrized actions never appear, unlike XAF's Windows templates, which show
            // every action kind.
            foreach (var a in window.Controllers.SelectMany(c => c.Actions).OfType<SimpleAction>().Where(a => a.Active))
            {
                var b = new ToolStripButton(a.Caption) { ToolTipText = a.ToolTip, Enabled = a.Enabled, Name = a.Id };
                b.Click += (s, e) => Run(() => { if (a.ConfirmationMessage == null || MessageBox.Show(a.ConfirmationMessage, a.Caption, MessageBoxButtons.YesNo) == DialogResult.Yes) a.DoExecute(); });
                tools.Items.Add(b);
            }
        }

        internal void ShowStatus(List<string> m)
        {
            foreach (var i in messages) { status.ItemLinks.RemoveAll(l => l.Item == i); status.Items.Remove(i.label); }
            messages.Clear();
            foreach (var s in m)
            {
                var i = new BarStaticItem { Caption = s };
                messages.Add(i);
                status.ItemLinks.Add(i);
            }
        }
    }
}
