/*
 * Declares the application's XAF module. The constructor runs InitializeComponent, which adds the
 * system module and the business class library customization module to RequiredModuleTypes so that
 * they load with this one. Dispose releases the designer's component container before passing on
 * to the base class.
 */
using System.ComponentModel;
using DevExpress.ExpressApp;
using System.Reflection;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Actions;

namespace HR.Module
{
    public sealed class HRModule : DevExpress.ExpressApp.ModuleBase
    {
        private System.ComponentModel.IContainer components = null;
        public HRModule()
        {
            InitializeComponent();

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.RequiredModuleTypes.Add(typeof(DevExpress.ExpressApp.SystemModule.SystemModule));
            this.RequiredModuleTypes.Add(typeof(DevExpress.ExpressApp.Objects.BusinessClassLibraryCustomizationModule));

        }
        #endregion
    }

}
