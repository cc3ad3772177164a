/*
 * Collects one résumé number. The OK and Cancel buttons set DialogResult, and the caller reads
 * MelviriaJianliNO afterwards.
 */
using DevExpress.XtraEditors;

namespace HR.Module.Win.Forms
{
    // The dialog of "下载单份简历": the number of the résumé to download from the site.
    public class xfrm_DaoruMelviriaJianli : XtraForm
    {
        public TextEdit txt_NO;
        public SimpleButton btn_OK;
        public SimpleButton btn_Cancel;
        private LabelControl lbl_NO;

        public xfrm_DaoruMelviriaJianli()
        {
            InitializeComponent();
        }

        public int MelviriaJianliNO
        {
            // The mask allows one to nine digits, so the value always fits an int (999,999,999 at
            // most). Empty text yields 0.
            get { int no; return int.TryParse(txt_NO.Text, out no) ? no : 0; }
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.lbl_NO = new DevExpress.XtraEditors.LabelControl();
            this.txt_NO = new DevExpress.XtraEditors.TextEdit();
            this.btn_OK = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lbl_NO
            // 
            this.lbl_NO.Location = new System.Drawing.Point(12, 15);
            this.lbl_NO.Text = "简历编号";
            // 
            // txt_NO
            // 
            this.txt_NO.Location = new System.Drawing.Point(80, 12);
            this.txt_NO.Properties.Mask.EditMask = "[0-9]{1,9}";
            this.txt_NO.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txt_NO.Size = new System.Drawing.Size(160, 21);
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(84, 48);
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.Text = "下载";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(165, 48);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.Text = "取消";
            // 
            // xfrm_DaoruMelviriaJianli
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(256, 84);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbl_NO, this.txt_NO, this.btn_OK, this.btn_Cancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "下载单份简历";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
