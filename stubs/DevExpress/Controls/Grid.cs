// Stand-in for DevExpress XtraGrid and XtraTreeList: a DataGridView grid and a TreeView tree.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid {
    public partial class GridControl : DataGridView {
        public GridControl() {
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Cells are read-only here; a DevExpress grid view is editable unless its options turn
            // editing off.
            ReadOnly = true;
            AllowUserToAddRows = AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            BackgroundColor = System.Drawing.SystemColors.Window;
            Views.Add(new GridView(this));
        }
        public List<GridView> Views { get; } = new List<GridView>();
    }
}

namespace DevExpress.XtraGrid.Views.Grid {
    public partial class GridView {
        readonly GridControl grid;
        internal GridView(GridControl g) { grid = g; }
        public int SelectedRowsCount => grid.SelectedRows.Count;
        public int[] GetSelectedRows() => grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        public object GetRowCellValue(int rowHandle, string fieldName) {
            object row = grid.Rows[rowHandle].DataBoundItem;
            return row == null ? null : TypeDescriptor.GetProperties(row)[fieldName]?.GetValue(row);
        }
    }
}

namespace DevExpress.XtraTreeList {
    using DevExpress.XtraTreeList.Nodes;
    public partial class TreeList : TreeView {
        TreeNode selected;
        public TreeList() { HideSelection = false; AfterSelect += (s, e) => selected = e.Node; }
        // Kept apart from SelectedNode, which Mono clears when a closed dialog's handle goes.
        public List<TreeListNode> Selection => (SelectedNode ?? selected) is TreeListNode n ? new List<TreeListNode> { n } : new List<TreeListNode>();
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) {
            var n = new TreeListNode { Tag = nodeData, Text = nodeData + "" };
            (parentNode == null ? Nodes : parentNode.Nodes).Add(n);
            return n;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes {
    public partial class TreeListNode : TreeNode {
        public object GetValue(string fieldName) => Tag == null ? null : Tag.GetType().GetProperty(fieldName)?.GetValue(Tag);
    }
}
