/*
 * Lets the user pick a date range and a scope. The scope comes from a department tree built when
 * the form loads and an employee grid that is refilled whenever a tree node is selected. The
 * caller must set xafApplication before showing the form, and reads the public date, check box,
 * tree and grid fields after OK. The form itself acts on none of these fields.
 */
using System;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using HR.Module.Info;

namespace HR.Module.Win.Forms
{
    // The dialog of "计算考勤结果": the dates, and either a department of the tree or employees chosen in the grid.
    public class xfrm_JisuanKaoqinJieguo : XtraForm
    {
        public XafApplication xafApplication;
        /// <summary>
        /// Stored as the root node's Oid and passed to GetYuangongByBumen beside the selected
        /// node's Oid.
        /// </summary>
        public readonly Guid totalBumenId = Guid.Empty;
        public DateEdit date_BeginDate;
        public DateEdit date_EndDate;
        public CheckEdit chk_JisuanBumen;
        public TreeList treeList1;
        public GridControl grid;
        public SimpleButton btn_OK;
        public SimpleButton btn_Cancel;
        private LabelControl lbl_BeginDate;
        private LabelControl lbl_EndDate;
        private ObjectSpace os;

        public xfrm_JisuanKaoqinJieguo()
        {
            InitializeComponent();
        }

        private void xfrm_JisuanKaoqinJieguo_Load(object sender, EventArgs e)
        {
            // Load creates the object space from xafApplication, so that field has to be assigned
            // first; the tree and the grid lookups both use this object space.
            os = xafApplication.CreateObjectSpace();
            TreeListNode top = treeList1.AppendNode(new { Oid = totalBumenId }, null);
            top.Text = "全体人员";
            AppendBumens(top, null);
            top.Expand();
            treeList1.SelectedNode = top;
        }

        /// <summary>
        /// Builds the tree depth first. Each call queries the children of parent, or the top-level
        /// departments when parent is null, and recurses, so there is one query per department.
        /// Parent links must not loop, or the recursion never ends.
        /// </summary>
        private void AppendBumens(TreeListNode parentNode, Bumen parent)
        {
            foreach (Bumen bumen in os.GetObjects<Bumen>(parent == null ? CriteriaOperator.Parse("Parent IS NULL") : CriteriaOperator.Parse("Parent = ?", parent)))
            {
                TreeListNode node = treeList1.AppendNode(bumen, parentNode);
                node.Text = bumen.Name;
                AppendBumens(node, bumen);
            }
        }

        private void treeList1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            grid.DataSource = new DataHelper(os).GetYuangongByBumen((Guid)((TreeListNode)e.Node).GetValue("Oid"), totalBumenId);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.lbl_BeginDate = new DevExpress.XtraEditors.LabelControl();
            this.date_BeginDate = new DevExpress.XtraEditors.DateEdit();
            this.lbl_EndDate = new DevExpress.XtraEditors.LabelControl();
            this.date_EndDate = new DevExpress.XtraEditors.DateEdit();
            this.chk_JisuanBumen = new DevExpress.XtraEditors.CheckEdit();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.btn_OK = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lbl_BeginDate
            // 
            this.lbl_BeginDate.Location = new System.Drawing.Point(12, 15);
            this.lbl_BeginDate.Text = "开始日期";
            // 
            // date_BeginDate
            // 
            this.date_BeginDate.Location = new System.Drawing.Point(80, 12);
            this.date_BeginDate.Size = new System.Drawing.Size(120, 21);
            // 
            // lbl_EndDate
            // 
            this.lbl_EndDate.Location = new System.Drawing.Point(220, 15);
            this.lbl_EndDate.Text = "结束日期";
            // 
            // date_EndDate
            // 
            this.date_EndDate.Location = new System.Drawing.Point(288, 12);
            this.date_EndDate.Size = new System.Drawing.Size(120, 21);
            // 
            // chk_JisuanBumen
            // 
            this.chk_JisuanBumen.Checked = true;
            this.chk_JisuanBumen.Location = new System.Drawing.Point(12, 44);
            this.chk_JisuanBumen.Properties.Caption = "计算所选部门的全部员工（不选则计算右边选中的员工）";
            // 
            // treeList1
            // 
            this.treeList1.Location = new System.Drawing.Point(12, 72);
            this.treeList1.Size = new System.Drawing.Size(180, 300);
            this.treeList1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeList1_AfterSelect);
            // 
            // grid
            // 
            this.grid.AutoGenerateColumns = false;
            this.grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "NO", HeaderText = "工号" });
            this.grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "姓名", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            this.grid.Location = new System.Drawing.Point(200, 72);
            this.grid.Size = new System.Drawing.Size(300, 300);
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(344, 384);
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.Text = "确定";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(425, 384);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.Text = "取消";
            // 
            // xfrm_JisuanKaoqinJieguo
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(512, 419);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbl_BeginDate, this.date_BeginDate, this.lbl_EndDate, this.date_EndDate, this.chk_JisuanBumen, this.treeList1, this.grid, this.btn_OK, this.btn_Cancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "计算考勤结果";
            this.Load += new System.EventHandler(this.xfrm_JisuanKaoqinJieguo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
