using System.ComponentModel;
using HR.Module.Kaoqin;

namespace HR.Module.Win.Controller
{
    partial class KaoqinJieguo_ViewController
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private DevExpress.ExpressApp.Actions.SimpleAction JisuanKaoqinJieguo_SimpleAction;
        private DevExpress.ExpressApp.Actions.SimpleAction ChongxinJisuanKaoqinJieguo_SimpleAction;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.JisuanKaoqinJieguo_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.ChongxinJisuanKaoqinJieguo_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);

            // 
            // JisuanKaoqinJieguo_SimpleAction
            // 
            this.JisuanKaoqinJieguo_SimpleAction.Caption = "计算考勤结果";
            this.JisuanKaoqinJieguo_SimpleAction.Category = "RecordEdit";
            this.JisuanKaoqinJieguo_SimpleAction.Id = "JisuanKaoqinJieguo_SimpleAction";
            this.JisuanKaoqinJieguo_SimpleAction.Tag = null;
            this.JisuanKaoqinJieguo_SimpleAction.TargetObjectType = typeof(KaoqinJieguo);
            this.JisuanKaoqinJieguo_SimpleAction.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.JisuanKaoqinJieguo_SimpleAction.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.JisuanKaoqinJieguo_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.JisuanKaoqinJieguo_SimpleAction_Execute);
            // 
            // ChongxinJisuanKaoqinJieguo_SimpleAction
            // 
            this.ChongxinJisuanKaoqinJieguo_SimpleAction.Caption = "重新计算";
            this.ChongxinJisuanKaoqinJieguo_SimpleAction.Category = "RecordEdit";
            this.ChongxinJisuanKaoqinJieguo_SimpleAction.Id = "ChongxinJisuanKaoqinJieguo_SimpleAction";
            this.ChongxinJisuanKaoqinJieguo_SimpleAction.Tag = null;
            this.ChongxinJisuanKaoqinJieguo_SimpleAction.TargetObjectType = typeof(KaoqinJieguo);
            this.ChongxinJisuanKaoqinJieguo_SimpleAction.ToolTip = "重新计算当前选中记录的考勤结果";
            this.ChongxinJisuanKaoqinJieguo_SimpleAction.TypeOfView = null;
            this.ChongxinJisuanKaoqinJieguo_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ChongxinJisuanKaoqinJieguo_SimpleAction_Execute);

            // 
            // KaoqinJieguo_ViewController
            //
            this.TargetObjectType = typeof(KaoqinJieguo);
        }

        #endregion

    }
}
