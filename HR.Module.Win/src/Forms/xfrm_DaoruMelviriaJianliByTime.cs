/*
 * A date-range dialog: its caller sets leixing before showing it and reads FromDate and ToDate
 * after OK. Both dates drop the time of day.
 */
using System;
using DevExpress.XtraEditors;
using HR.Module.Melviria;

namespace HR.Module.Win.Forms
{
    // The dialog of the three résumé imports: the date range of the kind set in leixing.
    public class xfrm_DaoruMelviriaJianliByTime : XtraForm
    {
        /// <summary>
        /// Must be set before Load runs, because the title is built from it.
        /// </summary>
        public MelviriaJianliLeixing leixing;
        public DateEdit date_FromDate;
        public DateEdit date_ToDate;
        public SimpleButton btn_OK;
        public SimpleButton btn_Cancel;
        private LabelControl lbl_FromDate;
        private LabelControl lbl_ToDate;

        public xfrm_DaoruMelviriaJianliByTime()
        {
            InitializeComponent();
        }

        public DateTime FromDate
        {
            get { return date_FromDate.DateTime.Date; }
        }

        public DateTime ToDate
        {
            get { return date_ToDate.DateTime.Date; }
        }

        private void xfrm_DaoruMelviriaJianliByTime_Load(object sender, EventArgs e)
        {
            // leixing indexes the caption table. Value 2 gives "导入下载简历", 0 gives "导入简历", and a
            // value above 3 throws IndexOutOfRangeException.
            this.Text = "导入" + new string[] { "", "应聘", "下载", "推荐" }[(int)leixing] + "简历";
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.lbl_FromDate = new DevExpress.XtraEditors.LabelControl();
            this.date_FromDate = new DevExpress.XtraEditors.DateEdit();
            this.lbl_ToDate = new DevExpress.XtraEditors.LabelControl();
            this.date_ToDate = new DevExpress.XtraEditors.DateEdit();
            this.btn_OK = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lbl_FromDate
            // 
            this.lbl_FromDate.Location = new System.Drawing.Point(12, 15);
            this.lbl_FromDate.Text = "开始日期";
            // 
            // date_FromDate
            // 
            this.date_FromDate.Location = new System.Drawing.Point(80, 12);
            this.date_FromDate.Size = new System.Drawing.Size(160, 21);
            // 
            // lbl_ToDate
            // 
            this.lbl_ToDate.Location = new System.Drawing.Point(12, 45);
            this.lbl_ToDate.Text = "结束日期";
            // 
            // date_ToDate
            // 
            this.date_ToDate.Location = new System.Drawing.Point(80, 42);
            this.date_ToDate.Size = new System.Drawing.Size(160, 21);
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(84, 78);
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.Text = "导入";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(165, 78);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.Text = "取消";
            // 
            // xfrm_DaoruMelviriaJianliByTime
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(256, 114);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbl_FromDate, this.date_FromDate, this.lbl_ToDate, this.date_ToDate, this.btn_OK, this.btn_Cancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.xfrm_DaoruMelviriaJianliByTime_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
