/*
 * Boots the Windows application against a throwaway XML store and checks that both modules load
 * and that the status bar shows the welcome. It then starts a second application on the same store
 * to show that committed data outlives the first.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Win.Templates;
using HR.Module;
using HR.Module.Info;
using HR.Module.Win;
using HR.Win;
using Xunit;

namespace HR.Tests.Start
{
    public class StartTests
    {
        [Fact]
        public void The_program_starts_with_both_modules_shows_its_welcome_and_keeps_its_store()
        {
            // A GUID-named folder under the temp path keeps runs apart, and the finally block
            // deletes it with everything written into it.
            string dir = Path.Combine(Path.GetTempPath(), "hrstart" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string store = "Data Source=" + Path.Combine(dir, "HR.xml");
            try
            {
                var app = new HRWindowsFormsApplication { ConnectionString = store };
                app.Setup();
                Assert.Contains(app.Modules, m => m is HRModule);
                Assert.Contains(app.Modules, m => m is HRModuleWin);
                var bar = ((XtraFormTemplateBase)app.ShowMainWindow().Template).BarManager.Bars.Single(b => b.BarName == "StatusBar");
                Assert.Contains("欢迎使用嘉禾人力资源管理系统!", bar.ItemLinks.Select(l => l.Item.Caption));
                var os = app.CreateObjectSpace();
                os.CreateObject<Bumen>().Name = "人事部";
                os.CommitChanges();
                // Open forms are copied to a list before closing, because closing them changes
                // Application.OpenForms while it is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();

                // A fresh application with the same connection string must read back the
                // department saved above.
                var again = new HRWindowsFormsApplication { ConnectionString = store };
                again.Setup();
                var os2 = again.CreateObjectSpace();
                Assert.NotNull(os2.FindObject<Bumen>(CriteriaOperator.Parse("Name = '人事部'")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
