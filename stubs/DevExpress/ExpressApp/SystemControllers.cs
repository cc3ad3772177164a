// Stand-in for XAF's system module: navigation, status messages and the standard record actions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;

namespace DevExpress.ExpressApp.SystemModule
{
    public class CustomizeWindowStatusMessagesEventArgs : EventArgs
    {
        internal CustomizeWindowStatusMessagesEventArgs(List<string> m) { StatusMessages = m; }
        public List<string> StatusMessages { get; }
    }

    public class WindowTemplateController : WindowController
    {
        public event EventHandler<CustomizeWindowStatusMessagesEventArgs> CustomizeWindowStatusMessages;
        protected override void OnActivated() => Window.ViewChanged += (s, e) => UpdateWindowStatusMessage();
        public void UpdateWindowStatusMessage()
        {
            var m = new List<string>();
            CustomizeWindowStatusMessages?.Invoke(this, new CustomizeWindowStatusMessagesEventArgs(m));
            Window.ShowStatus(m);
        }
    }

    public class CustomShowNavigationItemEventArgs : EventArgs
    {
        internal CustomShowNavigationItemEventArgs(SingleChoiceActionExecuteEventArgs a) { ActionArguments = a; }
        public SingleChoiceActionExecuteEventArgs ActionArguments { get; }
        public bool Handled { get; set; }
    }

    public class ShowNavigationItemController : WindowController
    {
        public ShowNavigationItemController()
        {
            TargetWindowType = WindowType.Main;
            ShowNavigationItemAction = new SingleChoiceAction(this, "ShowNavigationItem", "ViewsNavigation") { Caption = "导航" };
            ShowNavigationItemAction.Execute += (s, e) => Show(e);
        }
        public SingleChoiceAction ShowNavigationItemAction { get; }
        public event EventHandler<CustomShowNavigationItemEventArgs> CustomShowNavigationItem;

        /// <summary>
        /// This stub builds the navigation items from the DefaultClassOptions and NavigationItem
        /// attributes and from the NavigationItem and Report elements of Application.Model, not
        /// from the NavigationItems node of the application model as XAF does.
        /// </summary>
        protected override void OnActivated()
        {
            var items = new List<ChoiceActionItem>();
            foreach (var t in Application.Assemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsDefined(typeof(DefaultClassOptionsAttribute), true) || t.IsDefined(typeof(NavigationItemAttribute), true)))
            {
                var n = (NavigationItemAttribute)Attribute.GetCustomAttribute(t, typeof(NavigationItemAttribute));
                if (n?.Visible != false) items.Add(new ChoiceActionItem(t.Name + "_ListView", Captions.Of(t), t.Name + "_ListView") { Group = n?.GroupName ?? "Default" });
            }
            foreach (var x in Application.Model.Where(x => x.Name == "NavigationItem" || x.Name == "Report"))
            {
                var id = (string)x.Attribute("Id") ?? (string)x.Attribute("Caption");
                items.RemoveAll(i => i.Id == id);
                items.Add(new ChoiceActionItem(id, (string)x.Attribute("Caption"), x.Name == "Report" ? x : (object)(string)x.Attribute("View")) { Group = (string)x.Attribute("Group") ?? "Default" });
            }
            ShowNavigationItemAction.Items.Clear();
            foreach (var g in items.GroupBy(i => i.Group).OrderBy(g => g.Key == "Default"))
            {
                var gi = new ChoiceActionItem(g.Key, g.Key, null);
                gi.Items.AddRange(g);
                ShowNavigationItemAction.Items.Add(gi);
            }
        }

        void Show(SingleChoiceActionExecuteEventArgs e)
        {
            var a = new CustomShowNavigationItemEventArgs(e);
            CustomShowNavigationItem?.Invoke(this, a);
            var d = e.SelectedChoiceActionItem?.Data;
            if (a.Handled || d == null) return;
            Window.ClearHistory();
            if (d is XElement r) Application.ShowReport(Window, r);
            else Window.SetView(Application.CreateListView(Application.CreateObjectSpace(), (string)d));
        }
    }

    public class NewObjectViewController : ViewController
    {
        public NewObjectViewController()
        {
            // NewObjectAction is a SimpleAction in this stub that always creates an object of the
            // current view's type, unlike XAF, where it is a SingleChoiceAction that offers the
            // types that can be created.
            NewObjectAction = new SimpleAction(this, "New", "ObjectsCreation") { Caption = "新建" };
            NewObjectAction.Execute += (s, e) =>
            {
                var os = Application.CreateObjectSpace();
                Frame.Navigate(Application.CreateDetailView(os, os.CreateObject(View.ObjectType)));
            };
        }
        public SimpleAction NewObjectAction { get; }
        protected override void OnActivated() => NewObjectAction.Hidden = !Captions.Creatable(View.ObjectType);
    }

    public class ModificationsController : ViewController
    {
        public ModificationsController()
        {
            TargetViewType = ViewType.DetailView;
            SaveAction = new SimpleAction(this, "Save", "Save") { Caption = "保存" };
            SaveAction.Execute += (s, e) =>
            {
                Validator.Validate(new[] { View.CurrentObject }.Concat(ObjectSpace.Session.Pending).Distinct(), ObjectSpace, DefaultContexts.Save);
                ObjectSpace.CommitChanges();
                View.Refresh();
            };
        }
        public SimpleAction SaveAction { get; }
    }

    public class DeleteObjectsViewController : ViewController
    {
        public DeleteObjectsViewController()
        {
            DeleteAction = new SimpleAction(this, "Delete", "Edit") { Caption = "删除", ConfirmationMessage = "确定删除选中的记录吗？" };
            DeleteAction.Execute += (s, e) =>
            {
                if (e.SelectedObjects.Count == 0) return;
                try { ObjectSpace.Delete(e.SelectedObjects); ObjectSpace.CommitChanges(); }
                catch { ObjectSpace.Rollback(); throw; }
                if (View is DetailView) Frame.Back(); else View.Refresh();
            };
        }
        public SimpleAction DeleteAction { get; }
    }

    public class RefreshController : ViewController
    {
        public RefreshController()
        {
            RefreshAction = new SimpleAction(this, "Refresh", "View") { Caption = "刷新" };
            RefreshAction.Execute += (s, e) => { ObjectSpace.Refresh(); View.Refresh(); };
        }
        public SimpleAction RefreshAction { get; }
    }

    public class ViewNavigationController : ViewController
    {
        public ViewNavigationController()
        {
            NavigateBackAction = new SimpleAction(this, "NavigateBack", "ViewsHistoryNavigation") { Caption = "返回" };
            NavigateBackAction.Execute += (s, e) => Frame.Back();
        }
        public SimpleAction NavigateBackAction { get; }
        protected override void OnActivated() => NavigateBackAction.Hidden = !Frame.HasHistory;
    }
}
