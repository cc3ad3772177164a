/*
 * A caption-only wait box with no title-bar buttons, so code ends it by setting IsComplete to
 * true. Setting it to false only stores the flag and leaves the box open.
 */
using DevExpress.XtraEditors;

namespace HR.Module.Win.Forms
{
    // A small window telling the user to wait; setting IsComplete closes it.
    public class frm_Tips : XtraForm
    {
        private LabelControl lbl_Tips;
        private bool isComplete;

        public frm_Tips(string tips)
        {
            InitializeComponent();
            lbl_Tips.Text = tips;
        }

        public bool IsComplete
        {
            get { return isComplete; }
            set
            {
                isComplete = value;
                if (value)
                {
                    Close();
                }
            }
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.lbl_Tips = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lbl_Tips
            // 
            this.lbl_Tips.Location = new System.Drawing.Point(24, 24);
            // 
            // frm_Tips
            // 
            this.ClientSize = new System.Drawing.Size(240, 64);
            this.Controls.Add(this.lbl_Tips);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "温馨提示";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
