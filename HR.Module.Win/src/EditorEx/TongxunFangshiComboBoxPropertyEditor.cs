/*
 * A string property editor that shows a drop-down combo box. The list holds a blank entry followed
 * by each string in HR.Module.Device.Common.CommunicationModes. The false in the PropertyEditor
 * attribute means it is not the default editor for strings, so a property has to be assigned to it
 * explicitly.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using HR.Module;
using HR.Module.Device;

namespace HR.Module.Win.EditorEx
{
    [PropertyEditor(typeof(string), false)]
    public class TongxunFangshiComboBoxPropertyEditor : StringPropertyEditor
    {
        public TongxunFangshiComboBoxPropertyEditor(Type objectType, DictionaryNode info)
            : base(objectType, info)
        { 
        }

        protected override object CreateControlCore() 
        {
            return new ComboBoxEdit();
        }

        /// <summary>
        /// Both this and CreateControlCore return combo box types, so SetupRepositoryItem can cast
        /// item to RepositoryItemComboBox.
        /// </summary>
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        protected override void SetupRepositoryItem(RepositoryItem item)
        {

            ((RepositoryItemComboBox)item).Items.Add("");
            // The blank entry added above lets the user choose an empty value; a null or empty
            // mode list leaves only that entry.
            string[] commModes = HR.Module.Device.Common.CommunicationModes;

            // After the loop, HideTextEditor blocks typing, so only the listed values can be
            // chosen.
            if (commModes != null && commModes.Length > 0)
            {
                for (int i = 0; i <= commModes.Length - 1; i++)
                {
                    ((RepositoryItemComboBox)item).Items.Add(commModes[i]);
                }
            }


            ((RepositoryItemComboBox)item).TextEditStyle
               = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        }
        
    }
}
