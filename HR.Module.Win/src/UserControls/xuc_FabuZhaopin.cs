/*
 * Defines a user control holding a button, a message label and a check box. All three are public
 * fields so a host can read and wire them, since no click or check handling is shown here.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using HR.Module.Misc;
using DevExpress.ExpressApp;


namespace HR.Module.Win.UserControls
{
    public class xuc_FabuZhaopin : XtraUserControl
    {
        public DevExpress.XtraEditors.LabelControl lbl_tips;
        public DevExpress.XtraEditors.SimpleButton btn_FabuZhaopin;
        public DevExpress.XtraEditors.CheckEdit chk_Zhijiedakai;
        /// <summary>
        /// 外部indexApp
        /// </summary>
        private XafApplication application;
        /// <summary>
        /// Settable application reference for whoever hosts the control; nothing in this class
        /// reads it.
        /// </summary>
        public XafApplication Application
        {
            get { return application; }
            set { application = value; }
        }
        private System.ComponentModel.IContainer components = null;
        public xuc_FabuZhaopin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hooked to Load in InitializeComponent, but has no body.
        /// </summary>
        private void xuc_FabuZhaopin_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.btn_FabuZhaopin = new DevExpress.XtraEditors.SimpleButton();
            this.lbl_tips = new DevExpress.XtraEditors.LabelControl();
            this.chk_Zhijiedakai = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_Zhijiedakai.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_FabuZhaopin
            // 
            this.btn_FabuZhaopin.Location = new System.Drawing.Point(0, 0);
            this.btn_FabuZhaopin.Name = "btn_FabuZhaopin";
            this.btn_FabuZhaopin.Size = new System.Drawing.Size(75, 23);
            this.btn_FabuZhaopin.TabIndex = 0;
            this.btn_FabuZhaopin.Text = "发布招聘";
            // 
            // lbl_tips
            // 
            this.lbl_tips.Location = new System.Drawing.Point(0, 38);
            this.lbl_tips.Name = "lbl_tips";
            this.lbl_tips.Size = new System.Drawing.Size(36, 14);
            this.lbl_tips.TabIndex = 1;
            this.lbl_tips.Text = "消息栏";
            // 
            // chk_Zhijiedakai
            // 
            this.chk_Zhijiedakai.Location = new System.Drawing.Point(81, 3);
            this.chk_Zhijiedakai.Name = "chk_Zhijiedakai";
            this.chk_Zhijiedakai.Properties.Caption = "下次点击左边导航菜单直接打开网页";
            this.chk_Zhijiedakai.Size = new System.Drawing.Size(234, 19);
            this.chk_Zhijiedakai.TabIndex = 2;
            // 
            // xuc_FabuZhaopin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.chk_Zhijiedakai);
            this.Controls.Add(this.lbl_tips);
            this.Controls.Add(this.btn_FabuZhaopin);
            this.Name = "xuc_FabuZhaopin";
            this.Size = new System.Drawing.Size(848, 464);
            this.Load += new System.EventHandler(this.xuc_FabuZhaopin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chk_Zhijiedakai.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
