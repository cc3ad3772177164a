using System;
using System.IO;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Win;
using HR.Module;
using HR.Module.Melviria;

namespace HR.Tests.Module
{
    // Starts HR.Module the way the program does, on memory or a file of the test's own folder;
    // the job site reads the data file the test writes.
    public abstract class ModuleTest : IDisposable
    {
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "hr-module-" + Guid.NewGuid().ToString("N"));
        protected XafApplication App;

        protected ModuleTest() { Directory.CreateDirectory(Dir); }

        protected ObjectSpace Start(string file = null)
        {
            App = new WinApplication { ConnectionString = file == null ? null : "Data Source=" + Path.Combine(Dir, file) };
            App.Modules.Add(new HRModule());
            App.Setup();
            return App.CreateObjectSpace();
        }

        protected ObjectSpace Space() => App.CreateObjectSpace();

        protected void Site(string members)
        {
            var path = Path.Combine(Dir, "site.xml");
            File.WriteAllText(path, "<JobSite>" + members + "</JobSite>");
            Environment.SetEnvironmentVariable("JobSiteDataFile", path);
        }

        // The stored job-site account signs in as member "hr" of the site file; a fresh space reads it back.
        protected ObjectSpace SignedIn(string memberBody, string resumes = "")
        {
            Site("<Member MemID='7' Login='hr' Password='pw' Key='K1'>" + memberBody + "</Member>" + resumes);
            var os = Start();
            var z = MelviriaZhanghao.GetMelviriaZhanghao(os);
            z.Login = "hr";
            z.Password = "pw";
            z.EncryptedKey = "K1";
            z.Save();
            os.CommitChanges();
            return Space();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("JobSiteDataFile", null);
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
