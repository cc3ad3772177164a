// Stand-in for DevExpress XtraBars: a bar is a visible strip; its items are clickable labels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars {
    public partial class BarManager {
        public List<Bar> Bars { get; } = new List<Bar>();
    }
    public partial class Bar : StatusStrip {
        public Bar() { LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow; ItemLinks = new BarItemLinkCollection(this); }
        public string BarName { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
    }
    public partial class BarItemLinkCollection : List<BarItemLink> {
        readonly Bar bar;
        internal BarItemLinkCollection(Bar b) { bar = b; }
        public BarItemLink Add(BarItem item) {
            var link = new BarItemLink(item);
            Add(link);
            // The item's own label goes onto this strip, and a WinForms ToolStripItem belongs to
            // one strip at a time, so adding one BarItem to a second bar moves it; in DevExpress
            // one item can have links in several bars.
            bar.Items.Add(item.label);
            return link;
        }
    }
    public partial class BarItemLink {
        internal BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public enum BarItemLinkAlignment { Default, Right }
    public partial class BarItem {
        internal readonly ToolStripStatusLabel label = new ToolStripStatusLabel();
        public BarItem() {
            Appearance = new AppearanceObject(label);
            label.Click += (s, e) => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
        public string Name { get => label.Name; set => label.Name = value; }
        public string Caption { get => label.Text; set => label.Text = value; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; }
        public BarItemLinkAlignment Alignment {
            get => label.Alignment == ToolStripItemAlignment.Right ? BarItemLinkAlignment.Right : BarItemLinkAlignment.Default;
            set => label.Alignment = value == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        }
        public event ItemClickEventHandler ItemClick;
    }
    public partial class BarStaticItem : BarItem { }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
    public partial class ItemClickEventArgs : EventArgs {
        internal ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
}

namespace DevExpress.Utils {
    public partial class AppearanceObject {
        readonly ToolStripItem item;
        internal AppearanceObject(ToolStripItem i) { item = i; }
        public Font Font { get => item.Font; set => item.Font = value; }
    }
}
