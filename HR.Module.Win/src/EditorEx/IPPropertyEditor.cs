/*
 * Provides a WinForms string property editor whose text box accepts only dotted IPv4 addresses, by
 * giving its repository item a regular-expression mask built from one octet pattern repeated four
 * times.
 */
using System;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.Persistent.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace HR.Module.Win.EditorEx {
    [PropertyEditor(typeof(string), false)]
    public class IPPropertyEditor : StringPropertyEditor {
        public IPPropertyEditor(Type objectType, DictionaryNode info)
            : base(objectType, info) {
        }
        protected override object CreateControlCore() {
            return new TextEdit();
        }
        protected override RepositoryItem CreateRepositoryItem() {
            return new RepositoryItemTextEdit();
        }
        /// <summary>
        /// The casts rely on CreateRepositoryItem returning a RepositoryItemTextEdit.
        /// </summary>
        protected override void SetupRepositoryItem(RepositoryItem item) {
            // Branches match 0–199 (leading zeros allowed, e.g. 007), 200–249 and 250–255, so 256
            // is rejected.
            string eachOctet = @"(([01]?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))";
            string pattern = eachOctet + @"\."
                           + eachOctet + @"\."
                           + eachOctet + @"\."
                           + eachOctet;
          ((RepositoryItemTextEdit)item).Mask.MaskType = MaskType.RegEx ;
          ((RepositoryItemTextEdit)item).Mask.EditMask = pattern;
    }
    }
}
