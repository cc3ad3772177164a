// Stand-in for XAF's list and detail view controls: a grid of the visible members, a form of editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.ConditionalEditorState;
using DevExpress.ExpressApp.Editors;

namespace DevExpress.ExpressApp
{
    internal static class Grid
    {
        internal static DataGridView Make(Type t)
        {
            // Rows here are always read-only, with no adding or deleting, whereas XAF's grid list
            // editor can allow editing in place when the list view permits editing.
            var g = new DataGridView { ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells, BackgroundColor = SystemColors.Window };
            foreach (var p in Captions.Members(t, true)) g.Columns.Add(p.Name, Captions.Of(p));
            return g;
        }

        internal static void Fill(DataGridView g, Type t, IEnumerable items)
        {
            var ms = Captions.Members(t, true).ToList();
            g.Rows.Clear();
            if (items == null) return;
            foreach (var o in items)
            {
                var r = g.Rows[g.Rows.Add(ms.Select(m => { var v = m.GetValue(o, null); return v is string || v is decimal || v is int || v is double ? v : Captions.Display(v); }).ToArray())];
                r.Tag = o;
            }
        }
    }

    public partial class ListView
    {
        DataGridView grid;
        bool syncing;
        internal override object CreateControlsCore()
        {
            grid = Grid.Make(ObjectType);
            grid.SelectionChanged += (s, e) => { syncing = true; CurrentObject = grid.CurrentRow?.Tag; syncing = false; };
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) OpenDetail(grid.Rows[e.RowIndex].Tag); };
            Grid.Fill(grid, ObjectType, CollectionSource.List);
            EventHandler idle = (s, e) => CollectionSource.List.GetType();
            System.Windows.Forms.Application.Idle += idle;
            grid.Disposed += (s, e) => System.Windows.Forms.Application.Idle -= idle;
            return grid;
        }

        void OpenDetail(object o)
        {
            var os = Application.CreateObjectSpace();
            var copy = os.GetObject(o);
            Frame?.Navigate(copy == null ? Application.CreateDetailView(ObjectSpace, o) : Application.CreateDetailView(os, copy));
        }

        void OnListChanged()
        {
            if (grid == null) return;
            var cur = CurrentObject;
            Grid.Fill(grid, ObjectType, CollectionSource.List);
            CurrentObject = CollectionSource.List.Contains(cur) ? cur : null;
            OnCurrentObjectSet();
        }

        internal override void OnCurrentObjectSet()
        {
            if (grid == null || syncing) return;
            syncing = true;
            var row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == CurrentObject);
            try { grid.ClearSelection(); if (row != null && grid.ColumnCount > 0) { grid.CurrentCell = row.Cells[0]; row.Selected = true; } }
            finally { syncing = false; }
        }

        public override IList SelectedObjects => grid != null && grid.SelectedRows.Count > 0 ? grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => r.Tag).ToList() : base.SelectedObjects;
    }

    public partial class DetailView
    {
        List<PropertyEditor> editors;
        internal List<PropertyEditor> Editors => editors ?? (editors = MakeEditors());
        public PropertyEditor FindItem(string id) => Editors.FirstOrDefault(e => e.PropertyName == id);

        List<PropertyEditor> MakeEditors()
        {
            var r = new List<PropertyEditor>();
            foreach (var m in Captions.Members(ObjectType, false))
            {
                var x = Application.Model.FirstOrDefault(e => e.Name == "Member" && (string)e.Attribute("Name") == m.Name && Application.FindType((string)e.Attribute("Class"))?.IsAssignableFrom(ObjectType) == true);
                var et = Application.FindType((string)x?.Attribute("PropertyEditor"));
                var node = new DictionaryNode(m);
                var ed = et != null ? (PropertyEditor)Activator.CreateInstance(et, ObjectType, node) : Captions.IsList(m.PropertyType) ? new ListPropertyEditor(ObjectType, node) : (PropertyEditor)new PlainPropertyEditor(ObjectType, node);
                ed.View = this;
                r.Add(ed);
            }
            return r;
        }

        internal override object CreateControlsCore()
        {
            // Editors are stacked in one scrolling column here: a label on the left with the
            // editor beside it, or a list editor full width below its label. XAF instead arranges
            // detail view items with a layout control built from the application model's layout.
            var p = new Panel { AutoScroll = true, BackColor = SystemColors.Control };
            int y = 10;
            foreach (var e in Editors)
            {
                e.CreateControl();
                var c = (Control)e.Control;
                var wide = e is ListPropertyEditor;
                var l = new Label { Text = e.Caption, Location = new Point(10, y + 3), AutoSize = true };
                c.Location = wide ? new Point(10, y + 22) : new Point(150, y);
                c.Width = wide ? 700 : c is CheckBox ? 30 : 360;
                c.Tag = l;
                p.Controls.Add(l);
                p.Controls.Add(c);
                y = c.Bottom + 8;
            }
            ApplyRules();
            return p;
        }

        public override void Refresh()
        {
            foreach (var e in Editors) e.ReadValue();
            ApplyRules();
        }

        internal override void OnCurrentObjectSet() { if (editors != null) Refresh(); }

        internal void OnValueWritten(PropertyEditor source)
        {
            foreach (var e in Editors) if (e != source) e.ReadValue();
            ApplyRules();
        }

        internal void ApplyRules()
        {
            var rules = ((EditorStateRuleAttribute[])Attribute.GetCustomAttributes(ObjectType, typeof(EditorStateRuleAttribute), true))
                .Where(r => r.ViewType != ViewType.ListView && CurrentObject != null && CriteriaOperator.Parse(r.Criteria).Fit(CurrentObject)).ToList();
            foreach (var e in Editors)
            {
                var hit = rules.Where(r => r.Properties.Split(';', ',').Select(s => s.Trim()).Contains(e.PropertyName)).ToList();
                e.AllowEdit = (e is ListPropertyEditor || !e.ReadOnly) && !new System.Reflection.MemberInfo[] { ObjectType, e.Member }.Any(m => "false".Equals(Captions.Custom(m, "AllowEdit"), StringComparison.OrdinalIgnoreCase)) && !hit.Any(r => r.EditorState == EditorState.Disabled);
                if (e.Control is Control c) c.Visible = ((Control)c.Tag).Visible = !hit.Any(r => r.EditorState == EditorState.Hidden);
            }
        }
    }
}
