// Stand-in for XAF property editors: one WinForms control per member, bound to the current object.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.ExpressApp
{
    public class DictionaryNode
    {
        internal DictionaryNode(PropertyInfo member) { Member = member; }
        internal PropertyInfo Member;
    }
}

namespace DevExpress.ExpressApp.Editors
{
    public abstract class PropertyEditor
    {
        bool allowEdit = true, reading;
        protected PropertyEditor(Type objectType, DictionaryNode info) { ObjectType = objectType; Member = info.Member; }
        internal PropertyInfo Member;
        internal DetailView View;
        public Type ObjectType { get; }
        public string PropertyName => Member.Name;
        public string Caption => Captions.Of(Member);
        public object CurrentObject => View?.CurrentObject;
        public object PropertyValue => CurrentObject == null ? null : Member.GetValue(CurrentObject, null);
        public object Control { get; private set; }
        /// <summary>
        /// AllowEdit is a plain bool in this stub that also switches the control's Enabled state,
        /// unlike XAF, where PropertyEditor.AllowEdit is a BoolList of keyed conditions.
        /// </summary>
        public bool AllowEdit { get => allowEdit; set { allowEdit = value; if (Control is Control c) c.Enabled = value; } }
        internal bool ReadOnly => Member.GetSetMethod() == null || ((ReadOnlyAttribute)Attribute.GetCustomAttribute(Member, typeof(ReadOnlyAttribute)))?.IsReadOnly == true || Member.IsDefined(typeof(PersistentAliasAttribute), true);

        protected abstract object CreateControlCore();
        internal virtual Control Build() => (Control)CreateControlCore();
        internal virtual object ControlValue { get => ((Control)Control).Text; set => ((Control)Control).Text = Captions.Display(value); }

        internal void CreateControl()
        {
            var c = Build();
            Control = c;
            c.Enabled = allowEdit;
            switch (c)
            {
                case CheckBox b: b.CheckedChanged += Changed; break;
                case ComboBox b: b.SelectedIndexChanged += Changed; b.TextChanged += Changed; break;
                case DateTimePicker d: d.ValueChanged += Changed; d.MouseUp += Changed; d.KeyUp += Changed; break;
                default: c.TextChanged += Changed; break;
            }
            ReadValue();
        }

        public void ReadValue()
        {
            if (Control == null) return;
            reading = true;
            try { ControlValue = PropertyValue; } finally { reading = false; }
        }

        internal void Changed(object sender, EventArgs e)
        {
            if (reading || CurrentObject == null || ReadOnly) return;
            object v;
            try { v = ControlValue; } catch (FormatException) { return; } catch (OverflowException) { return; }
            if (v is string s && Member.PropertyType != typeof(string))
                try { v = s == "" ? null : Member.PropertyType == typeof(TimeSpan) ? TimeSpan.Parse(s) : Convert.ChangeType(s, Nullable.GetUnderlyingType(Member.PropertyType) ?? Member.PropertyType); } catch (Exception) { return; }
            if (v == null && Member.PropertyType.IsValueType && Nullable.GetUnderlyingType(Member.PropertyType) == null) v = Activator.CreateInstance(Member.PropertyType);
            if (Equals(v, PropertyValue)) return;
            try { Write(v); }
            catch (TargetInvocationException ex) { View.Application.HandleException(ex.InnerException); ReadValue(); return; }
            View.OnValueWritten(this);
        }

        // Sets the member and marks the object modified in the view's object space, so field-backed members are saved too.
        internal void Write(object v) { Member.SetValue(CurrentObject, v, null); View.ObjectSpace.Session.Changed((BaseObject)CurrentObject); }
    }

    internal class Choice
    {
        internal Choice(object v) { Value = v; }
        internal object Value;
        public override string ToString() => Captions.Display(Value);
    }

    internal class PlainPropertyEditor : PropertyEditor
    {
        internal PlainPropertyEditor(Type objectType, DictionaryNode info) : base(objectType, info) { }
        Type PropertyType => Member.PropertyType;
        protected override object CreateControlCore()
        {
            if (PropertyType == typeof(bool)) return new CheckBox();
            if (PropertyType == typeof(DateTime)) return new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Custom, CustomFormat = Member.Name.EndsWith("Shijian") ? "yyyy-MM-dd HH:mm" : "yyyy-MM-dd" };
            if (PropertyType.IsEnum) { var c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }; c.Items.AddRange(Enum.GetValues(PropertyType).Cast<object>().ToArray()); return c; }
            if (PropertyType == typeof(Image)) return new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle, Height = 120 };
            if (typeof(FileData).IsAssignableFrom(PropertyType)) return new Button { TextAlign = ContentAlignment.MiddleLeft };
            if (typeof(BaseObject).IsAssignableFrom(PropertyType))
            {
                var c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                c.DropDown += (s, e) => FillChoices(c);
                return c;
            }
            var size = (SizeAttribute)Attribute.GetCustomAttribute(Member, typeof(SizeAttribute));
            return size != null && (size.Size <= 0 || size.Size > 255) ? new TextBox { Multiline = true, Height = 60, ScrollBars = ScrollBars.Vertical } : new TextBox();
        }

        internal override Control Build()
        {
            var c = (Control)CreateControlCore();
            if (c is PictureBox p) p.DoubleClick += (s, e) => { using (var d = new OpenFileDialog { Filter = "图片|*.bmp;*.jpg;*.jpeg;*.png;*.gif" }) if (d.ShowDialog() == DialogResult.OK) { p.Image = Image.FromFile(d.FileName); Changed(p, e); } };
            if (c is Button b) b.Click += (s, e) => FileClick(b);
            return c;
        }

        void FillChoices(ComboBox c)
        {
            var cur = c.SelectedItem as Choice;
            var ds = ((DataSourcePropertyAttribute)Attribute.GetCustomAttribute(Member, typeof(DataSourcePropertyAttribute)))?.DataSourceProperty;
            var crit = ((DataSourceCriteriaAttribute)Attribute.GetCustomAttribute(Member, typeof(DataSourceCriteriaAttribute)))?.DataSourceCriteria;
            var items = (ds != null ? (IEnumerable)CurrentObject.GetType().GetProperty(ds).GetValue(CurrentObject, null) : View.ObjectSpace.GetObjects(PropertyType, CriteriaOperator.Parse(crit))) ?? new object[0];
            c.Items.Clear();
            c.Items.Add(new Choice(null));
            foreach (var o in items) c.Items.Add(new Choice(o));
            if (cur?.Value != null && !c.Items.Cast<Choice>().Any(i => i.Value == cur.Value)) c.Items.Add(cur);
            c.SelectedItem = c.Items.Cast<Choice>().FirstOrDefault(i => i.Value == cur?.Value);
        }

        void FileClick(Button b)
        {
            var f = (FileData)PropertyValue;
            if (f != null && f.Content is byte[] bytes && MessageBox.Show("另存文件“" + f.FileName + "”？（否：重新附加文件）", "文件", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                using (var d = new SaveFileDialog { FileName = f.FileName }) if (d.ShowDialog() == DialogResult.OK) File.WriteAllBytes(d.FileName, bytes);
                return;
            }
            using (var d = new OpenFileDialog())
                if (d.ShowDialog() == DialogResult.OK)
                {
                    if (f == null) { f = (FileData)View.ObjectSpace.CreateObject(PropertyType); Write(f); }
                    f.FileName = Path.GetFileName(d.FileName);
                    f.Content = File.ReadAllBytes(d.FileName);
                    ReadValue();
                }
        }

        internal override object ControlValue
        {
            get
            {
                switch (Control)
                {
                    case CheckBox b: return b.Checked;
                    case DateTimePicker d: return d.Checked ? d.Value : DateTime.MinValue;
                    case PictureBox p: return p.Image;
                    case ComboBox c: return c.SelectedItem is Choice ch ? ch.Value : c.SelectedItem;
                    case Button _: return PropertyValue;
                }
                return base.ControlValue;
            }
            set
            {
                switch (Control)
                {
                    case CheckBox b: b.Checked = value is true; break;
                    case DateTimePicker d: d.Checked = value is DateTime t && t != DateTime.MinValue; if (d.Checked) d.Value = (DateTime)value; break;
                    case PictureBox p: p.Image = value as Image; break;
                    case ComboBox c when PropertyType.IsEnum: c.SelectedItem = value; break;
                    case ComboBox c:
                        if (!c.Items.Cast<Choice>().Any(i => i.Value == value)) { c.Items.Clear(); c.Items.Add(new Choice(value)); }
                        c.SelectedItem = c.Items.Cast<Choice>().First(i => i.Value == value); break;
                    case Button b: b.Text = value == null ? "（附加文件…）" : Captions.Display(value); break;
                    default: base.ControlValue = value; break;
                }
            }
        }
    }

    internal class ListPropertyEditor : PropertyEditor
    {
        internal ListPropertyEditor(Type objectType, DictionaryNode info) : base(objectType, info) { }
        DataGridView grid;
        Type ItemType => Member.PropertyType.IsGenericType ? Member.PropertyType.GetGenericArguments()[0] : typeof(object);
        protected override object CreateControlCore()
        {
            var p = new Panel { Height = 160 };
            grid = Grid.Make(ItemType);
            grid.Dock = DockStyle.Fill;
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) View.Frame?.Navigate(View.Application.CreateDetailView(View.ObjectSpace, grid.Rows[e.RowIndex].Tag)); };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28 };
            if (Captions.Creatable(ItemType)) bar.Controls.Add(Button("新建", () => { var o = View.ObjectSpace.CreateObject(ItemType); ((IList)PropertyValue).Add(o); View.Frame?.Navigate(View.Application.CreateDetailView(View.ObjectSpace, o)); }));
            bar.Controls.Add(Button("删除", () => { foreach (DataGridViewRow r in grid.SelectedRows) { ((IList)PropertyValue).Remove(r.Tag); View.ObjectSpace.Delete(r.Tag); } ReadValue(); }));
            p.Controls.Add(grid);
            p.Controls.Add(bar);
            return p;
        }
        static Button Button(string text, Action a) { var b = new Button { Text = text, AutoSize = true }; b.Click += (s, e) => a(); return b; }
        internal override object ControlValue { get => PropertyValue; set => Grid.Fill(grid, ItemType, value as IEnumerable); }
    }
}

namespace DevExpress.ExpressApp.Win.Editors
{
    using DevExpress.ExpressApp.Editors;

    public abstract class DXPropertyEditor : PropertyEditor
    {
        protected DXPropertyEditor(Type objectType, DictionaryNode info) : base(objectType, info) { }
        protected virtual RepositoryItem CreateRepositoryItem() => null;
        protected virtual void SetupRepositoryItem(RepositoryItem item) { }
        internal override Control Build()
        {
            var c = (Control)CreateControlCore();
            var item = CreateRepositoryItem();
            if (item != null) { SetupRepositoryItem(item); item.AssignTo(c); }
            return c;
        }
    }

    public class StringPropertyEditor : DXPropertyEditor
    {
        public StringPropertyEditor(Type objectType, DictionaryNode info) : base(objectType, info) { }
        protected override object CreateControlCore() => new XtraEditors.TextEdit();
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
    }
}
