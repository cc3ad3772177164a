/*
 * Adds one action for LianxiMelviria objects that runs LianxiMelviria.UpdateLianxiMelviria in a
 * new object space, refreshes the current view's object space so the new data shows, and reports
 * the outcome in a message box.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.Xpo.DB;
using DevExpress.Persistent.Base;
using HR.Module.Melviria;
using DevExpress.XtraEditors;

namespace HR.Module.Win.Controller
{
    /// <summary>
    /// Holds the action that refreshes LianxiMelviria contact data from the site.
    /// </summary>
    public class LianxiMelviria_ViewController : ViewController
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ShoudongGengxin_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // ShoudongGengxin_SimpleAction
            // 
            this.ShoudongGengxin_SimpleAction.Caption = "更新联系信息";
            this.ShoudongGengxin_SimpleAction.Category = "RecordEdit";
            this.ShoudongGengxin_SimpleAction.Id = "ShoudongGengxin_SimpleAction";
            this.ShoudongGengxin_SimpleAction.Tag = null;
            this.ShoudongGengxin_SimpleAction.TargetObjectType = typeof(HR.Module.Melviria.LianxiMelviria);
            this.ShoudongGengxin_SimpleAction.TypeOfView = null;
            this.ShoudongGengxin_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ShoudongGengxin_SimpleAction_Execute);

        }

        #endregion
        private SimpleAction ShoudongGengxin_SimpleAction;
        private System.ComponentModel.IContainer components = null;
        public LianxiMelviria_ViewController()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the action it registers is created there.
            RegisterActions(components);
        }
        
        private void ShoudongGengxin_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            // A separate object space keeps the update apart from any unsaved edits in the current
            // view.
            ObjectSpace os = Application.CreateObjectSpace();
            string bvalue = LianxiMelviria.UpdateLianxiMelviria(os);
            //刷新
            ObjectSpace.Refresh();
            // An empty return means success and shows the fixed text; any other string is shown as
            // the error.
            XtraMessageBox.Show(bvalue == "" ? "联系星河信息已更新！" : bvalue);
        }
    }
}
