// Stand-in for DevExpress XtraEditors: editors, forms and message boxes as thin WinForms subclasses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
    public static partial class XtraMessageBox {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
    }
    public partial class XtraForm : Form { }
    public partial class XtraUserControl : UserControl { }
    public partial class LabelControl : Label { public LabelControl() { AutoSize = true; } }
    public partial class SimpleButton : Button { }

    public partial class TextEdit : TextBox {
        RepositoryItemTextEdit properties = new RepositoryItemTextEdit();
        string accepted = "", typed = "";
        public RepositoryItemTextEdit Properties { get => properties; internal set => properties = value; }
        bool Fits(string s, bool whole = true) => s == "" || Properties.Mask.MaskType != MaskType.RegEx
            || Regex.IsMatch(s, "^(?:" + (whole ? Properties.Mask.EditMask : Begun(Properties.Mask.EditMask)) + ")$");
        // Text being typed may be any beginning of a match: each one-character atom of the mask may also match at its end.
        static string Begun(string mask) => Regex.Replace(mask, @"\{[\d,]*\}|\(\?[:!=]|\\.|\[(?:\\.|[^\]])*\]|[^()|?*+^$]", m => "{(".IndexOf(m.Value[0]) >= 0 ? m.Value : "(?:" + m.Value + @"|\z)");
        protected override void OnTextChanged(EventArgs e) {
            if (!Fits(Text, !Focused)) { var at = SelectionStart + typed.Length - Text.Length; Text = Focused ? typed : accepted; SelectionStart = Math.Max(0, at); return; }
            typed = Text;
            if (!Fits(Text)) return;
            accepted = Text;
            base.OnTextChanged(e);
        }
        protected override void OnValidating(CancelEventArgs e) {
            if (!Fits(Text)) Text = accepted;
            base.OnValidating(e);
        }
    }

    public partial class ComboBoxEdit : ComboBox {
        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(); }
        RepositoryItemComboBox properties;
        public RepositoryItemComboBox Properties {
            get => properties;
            internal set {
                properties = value;
                Items.Clear();
                // Items are copied once when Properties is set, so items added later to
                // Properties.Items never reach the list here, unlike DevExpress, where the combo
                // shows its Properties.Items as they change.
                Items.AddRange(value.Items.ToArray());
                DropDownStyle = value.TextEditStyle == TextEditStyles.HideTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }
    }

    public partial class CheckEdit : CheckBox {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); AutoSize = true; }
        public RepositoryItemCheckEdit Properties { get; }
    }

    public partial class DateEdit : DateTimePicker {
        public DateEdit() { Format = DateTimePickerFormat.Custom; CustomFormat = "yyyy-MM-dd"; }
        /// <summary>
        /// A DateTimePicker throws ArgumentOutOfRangeException for dates before 1753, such as
        /// DateTime.MinValue, and cannot be empty, whereas a DevExpress DateEdit can hold no date.
        /// </summary>
        public DateTime DateTime { get => Value; set => Value = value; }
    }
}

namespace DevExpress.XtraEditors.Repository {
    public partial class RepositoryItem : ISupportInitialize {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        internal virtual void AssignTo(Control edit) { }
    }
    public partial class RepositoryItemTextEdit : RepositoryItem {
        public MaskProperties Mask { get; } = new MaskProperties();
        internal override void AssignTo(Control edit) => ((TextEdit)edit).Properties = this;
    }
    public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit {
        public TextEditStyles TextEditStyle { get; set; }
    }
    public partial class RepositoryItemComboBox : RepositoryItemButtonEdit {
        public List<object> Items { get; } = new List<object>();
        internal override void AssignTo(Control edit) => ((ComboBoxEdit)edit).Properties = this;
    }
    public partial class RepositoryItemCheckEdit : RepositoryItem {
        readonly CheckEdit edit;
        internal RepositoryItemCheckEdit(CheckEdit e) { edit = e; }
        public string Caption { get => edit.Text; set => edit.Text = value; }
    }
}

namespace DevExpress.XtraEditors.Controls {
    public enum TextEditStyles { Standard, HideTextEditor }
}

namespace DevExpress.XtraEditors.Mask {
    public enum MaskType { None, RegEx }
    public partial class MaskProperties {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
    }
}
