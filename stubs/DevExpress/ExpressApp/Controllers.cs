// Stand-in for XAF: frames, windows, controllers and actions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp
{
    public class Frame
    {
        View view;
        internal Frame(XafApplication app, WindowType type)
        {
            Application = app; Type = type;
            Controllers = app.ControllerTypes.Select(t => (Controller)Activator.CreateInstance(t)).ToList();
            foreach (var c in Controllers) c.SetFrame(this);
        }
        internal WindowType Type;
        public XafApplication Application { get; }
        public List<Controller> Controllers { get; }
        public View View => view;
        public event EventHandler ViewChanged;
        internal Stack<View> History = new Stack<View>();
        internal bool HasHistory => History.Count > 0;
        internal void ClearHistory() => History.Clear();
        internal void Navigate(View v) { if (view != null) History.Push(view); SetView(v); }
        internal void Back()
        {
            if (!HasHistory) return;
            var v = History.Pop();
            if (v.ObjectSpace != view?.ObjectSpace) v.ObjectSpace.Refresh();
            v.Refresh();
            SetView(v);
        }
        public T GetController<T>() where T : Controller => Controllers.OfType<T>().FirstOrDefault();

        public void SetView(View value)
        {
            foreach (var c in Controllers.OfType<ViewController>()) c.SetView(null);
            view = value;
            if (view != null)
            {
                view.Frame = this;
                foreach (var c in Controllers.OfType<ViewController>()) c.SetView(view);
                view.CreateControls();
                foreach (var c in Controllers.OfType<ViewController>().Where(c => c.Active)) c.OnViewControlsCreated();
            }
            ViewChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class Window : Frame
    {
        internal Window(XafApplication app, WindowType type) : base(app, type)
        {
            foreach (var c in Controllers.OfType<WindowController>()) c.Activate();
        }
        public System.Windows.Forms.Form Template { get; internal set; }
        internal void ShowStatus(List<string> messages) => (Template as Win.Templates.XtraFormTemplateBase)?.ShowStatus(messages);
    }

    public class Controller : Component
    {
        public ActionList Actions { get; } = new ActionList();
        public Frame Frame { get; private set; }
        public XafApplication Application => Frame?.Application;
        /// <summary>
        /// Active is a plain flag in this stub that is set only through Activate and Deactivate,
        /// unlike XAF, where Controller.Active is a BoolList that code can switch off by key.
        /// </summary>
        public bool Active { get; internal set; }
        public event EventHandler Activated;

        protected void RegisterActions(IContainer container)
        {
            if (container == null) return;
            foreach (var a in container.Components.OfType<ActionBase>())
                if (!Actions.Contains(a)) { a.Controller = this; Actions.Add(a); }
        }

        internal void SetFrame(Frame frame) { Frame = frame; }

        protected virtual void OnActivated() { }

        internal void Activate() { Active = true; OnActivated(); Activated?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Deactivation here only clears the flag and runs no OnDeactivated override or Deactivated
        /// event, unlike XAF controllers, which have both.
        /// </summary>
        internal void Deactivate() => Active = false;
    }

    public class ViewController : Controller
    {
        public Type TargetObjectType { get; set; }
        public string TargetViewId { get; set; }
        public ViewType TargetViewType { get; set; }
        public View View { get; private set; }
        public ObjectSpace ObjectSpace => View?.ObjectSpace;
        public event EventHandler ViewControlsCreated;

        internal void SetView(View v)
        {
            Deactivate();
            View = v;
            if (v != null && v.Fits(TargetObjectType, TargetViewType, TargetViewId, null)) Activate();
        }

        internal void OnViewControlsCreated() { ViewControlsCreated?.Invoke(this, EventArgs.Empty); }
    }

    public class WindowController : Controller
    {
        public WindowType TargetWindowType { get; set; }
        public Window Window => Frame as Window;
        internal new void Activate() { if (TargetWindowType == WindowType.Any || TargetWindowType == Frame.Type) base.Activate(); }
    }

    public class ActionList : List<ActionBase> { }
}

namespace DevExpress.ExpressApp.Actions
{
    public abstract class ActionBase : Component
    {
        protected ActionBase(IContainer container) { container?.Add(this); }
        public string Caption { get; set; }
        public string Category { get; set; }
        public string Id { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public Type TargetObjectType { get; set; }
        public ViewType TargetViewType { get; set; }
        public string TargetViewId { get; set; }
        public Type TypeOfView { get; set; }
        /// <summary>
        /// Enabled is a plain bool in this stub, unlike XAF, where ActionBase.Enabled is a BoolList
        /// of keyed conditions.
        /// </summary>
        public bool Enabled { get; set; } = true;
        public string ConfirmationMessage { get; set; }
        internal bool Hidden;
        public Controller Controller { get; internal set; }
        public View View => Controller?.Frame?.View;
        /// <summary>
        /// Active is computed here from the hidden flag, the owning controller's state and whether
        /// the current view fits, and it cannot be set. In XAF, ActionBase.Active is a BoolList
        /// that code can change by key.
        /// </summary>
        public bool Active => !Hidden && Controller != null && Controller.Active && (View?.Fits(TargetObjectType, TargetViewType, TargetViewId, TypeOfView) ?? false);
    }

    public delegate void SimpleActionExecuteEventHandler(object sender, SimpleActionExecuteEventArgs e);

    public class SimpleActionExecuteEventArgs : EventArgs
    {
        internal SimpleActionExecuteEventArgs(View view) { CurrentObject = view?.CurrentObject; SelectedObjects = view?.SelectedObjects ?? new ArrayList(); }
        public object CurrentObject { get; }
        public IList SelectedObjects { get; }
    }

    public class SimpleAction : ActionBase
    {
        public SimpleAction(IContainer container) : base(container) { }
        public SimpleAction(Controller owner, string id, string category) : base(null) { Id = id; Category = category; Caption = id; owner.Actions.Add(this); Controller = owner; }
        public event SimpleActionExecuteEventHandler Execute;
        public void DoExecute() => Execute?.Invoke(this, new SimpleActionExecuteEventArgs(View));
    }

    public class ChoiceActionItem
    {
        public ChoiceActionItem(string id, string caption, object data) { Id = id; Caption = caption; Data = data; }
        public string Id { get; }
        public string Caption { get; }
        public object Data { get; }
        internal string Group;
        public List<ChoiceActionItem> Items { get; } = new List<ChoiceActionItem>();
    }

    public class SingleChoiceActionExecuteEventArgs : EventArgs
    {
        internal SingleChoiceActionExecuteEventArgs(ChoiceActionItem item) { SelectedChoiceActionItem = item; }
        public ChoiceActionItem SelectedChoiceActionItem { get; }
    }

    public class SingleChoiceAction : ActionBase
    {
        public SingleChoiceAction(Controller owner, string id, string category) : base(null) { Id = id; Category = category; Caption = id; owner.Actions.Add(this); Controller = owner; }
        public List<ChoiceActionItem> Items { get; } = new List<ChoiceActionItem>();
        public event EventHandler<SingleChoiceActionExecuteEventArgs> Execute;
        public void DoExecute(ChoiceActionItem item) => Execute?.Invoke(this, new SingleChoiceActionExecuteEventArgs(item));
    }
}
