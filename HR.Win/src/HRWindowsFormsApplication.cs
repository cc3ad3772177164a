/*
 * Builds the desktop application object: names it and registers the shared HR module followed by
 * its Windows Forms module.
 */
using DevExpress.ExpressApp.Win;
using HR.Module;
using HR.Module.Win;

namespace HR.Win
{
    public class HRWindowsFormsApplication : WinApplication
    {
        public HRWindowsFormsApplication()
        {
            this.ApplicationName = "人力资源管理系统";
            this.Modules.Add(new HRModule());
            this.Modules.Add(new HRModuleWin());
        }
    }
}
