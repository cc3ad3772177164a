/*
 * Runs the real WinForms application for a test. The constructor writes the site file and the
 * recording script and points the process's current directory, JobSite* variables and PATH at
 * them, all of which are process-wide. Only then does it set up the application and show the main
 * window. Tests call Account, Open, Answer and Run, then read Messages and Opened. A 30 ms timer
 * answers queued dialogs and collects message boxes whenever messages are pumped. Dispose stops
 * the timer, closes every open form and restores the current directory and PATH.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win;
using HR.Module;
using HR.Module.Melviria;
using HR.Module.Win;
using Xunit;

namespace HR.Tests.Win
{
    // The program's application (HRModule + HRModuleWin) on a fresh in-memory store, its main
    // window shown; dialogs are answered in order and message boxes read and closed from a timer; the job
    // site reads this test's own data file; pages open through a recording xdg-open first on PATH.
    sealed class WinApp : IDisposable
    {
        // A site file: member "hr" (MemID 7, key K1) holding entries, then résumés and articles.
        public static string Site(string entries = "", string rest = "", string attrs = "Expires='2099-01-01'")
            => "<JobSite AccountID='T' Pin='1'><Member MemID='7' Login='hr' Password='pw' Key='K1' " + attrs + ">" + entries + "</Member>" + rest + "</JobSite>";

        /// <summary>
        /// The PosName is built from the number, so Entry(2, 1, 502, ...) gives a PosName ending in
        /// 502; DateID is always 1.
        /// </summary>
        public static string Entry(int id, int kind, int myUserID, string date, int flag = 0)
            => string.Format("<Entry ID='{0}' Kind='{1}' MyUserID='{2}' DateID='1' ImportDate='{3}' PosName='职位{2}' MemFlag='{4}' />", id, kind, myUserID, date, flag);
        public readonly WinApplication App = new HR.Win.HRWindowsFormsApplication();
        public readonly Window Main;
        public readonly List<string> Messages = new List<string>();
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "hrwin" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Tried first in, first out: only the head answer is offered to each open form.
        /// </summary>
        readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
        /// <summary>
        /// A WinForms timer ticks only while messages are pumped, either by Pump or by a modal
        /// dialog's own loop.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 30 };
        /// <summary>
        /// Saved so that Dispose can put them back.
        /// </summary>
        readonly string cwd = Environment.CurrentDirectory, path = Environment.GetEnvironmentVariable("PATH");

        public WinApp(string site = null)
        {
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            File.WriteAllText(Path.Combine(Dir, "site.xml"), site ?? Site());
            Environment.SetEnvironmentVariable("JobSiteDataFile", Path.Combine(Dir, "site.xml"));
            Environment.SetEnvironmentVariable("JobSiteAccountID", "T");
            Environment.SetEnvironmentVariable("JobSitePin", "1");
            Environment.SetEnvironmentVariable("JobSiteBaseUrl", "http://127.0.0.1:8080/");
            // The script appends its first argument, the page address, as one line of the opened
            // file in Dir.
            File.WriteAllText(Path.Combine(Dir, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + Dir + "/opened'\n");
            // Marks the script executable; this relies on chmod being available.
            Process.Start(new ProcessStartInfo("chmod", "+x xdg-open") { UseShellExecute = false }).WaitForExit();
            // Dir goes first on PATH, so this script is found before any other xdg-open.
            Environment.SetEnvironmentVariable("PATH", Dir + ":" + path);
            App.Setup();
            Main = App.ShowMainWindow();
            // Started only after the main window exists, so the main window's template can be
            // excluded from answers.
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>
        /// Each call gives a new object space. Objects read through it are not the ones the current
        /// view holds, so tests use GetObject to move objects across.
        /// </summary>
        public ObjectSpace Os() => App.CreateObjectSpace();

        public void Account(string login = "hr", string password = "pw", string key = "K1")
        {
            var os = Os();
            // The existing account record is reused if there is one, otherwise a new one is
            // created. The key is stored in EncryptedKey exactly as given.
            var z = os.FindObject<MelviriaZhanghao>(null) ?? os.CreateObject<MelviriaZhanghao>();
            z.Login = login; z.Password = password; z.EncryptedKey = key;
            z.Save();
            os.CommitChanges();
        }

        public DevExpress.ExpressApp.View Open(string item)
        {
            var a = Main.GetController<ShowNavigationItemController>().ShowNavigationItemAction;
            // Searches the items of every navigation group by Id; First throws if the Id is
            // missing.
            a.DoExecute(a.Items.SelectMany(g => g.Items).First(i => i.Id == item));
            return Main.View;
        }

        public T Controller<T>() where T : Controller => Main.GetController<T>();

        /// <summary>
        /// Single throws if no simple action, or more than one, has this Id.
        /// </summary>
        public SimpleAction Action(string id) => Main.Controllers.SelectMany(c => c.Actions).OfType<SimpleAction>().Single(a => a.Id == id);

        public void Run(string id, object current = null)
        {
            if (current != null) Main.View.CurrentObject = current;
            var a = Action(id);
            // The action's Id is the failure message when it is inactive.
            Assert.True(a.Active, id);
            a.DoExecute();
            // Waits up to 2 seconds for the queued answers to be used up, and does not fail if
            // some remain.
            Pump(() => answers.Count == 0, 2000);
        }

        // Queues the answer to the next open form of type T other than the main window.
        public void Answer<T>(Action<T> answer) where T : Form
            => answers.Enqueue(f => { if (!(f is T t) || !f.Visible || f == Main.Template) return false; answer(t); return true; });

        void Tick(object sender, EventArgs e)
        {
            // The list is copied first, because closing a form changes Application.OpenForms
            // during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    // A message box is recognised by its type name, and its text is read from the
                    // private msgbox_text field before the box is closed.
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                    f.Close();
                }
                else if (answers.Count > 0 && answers.Peek()(f)) answers.Dequeue();
            }
        }

        public static void Pump(Func<bool> until, int ms)
        {
            var w = Stopwatch.StartNew();
            // Returns silently when time runs out; callers make their own assertions afterwards.
            while (!until() && w.ElapsedMilliseconds < ms) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        // The pages handed to the recording xdg-open.
        public string[] Opened(int count = 1)
        {
            var f = Path.Combine(Dir, "opened");
            // Waits up to 5 seconds for at least count lines, then returns whatever has been
            // recorded, or an empty array if nothing has.
            Pump(() => File.Exists(f) && File.ReadAllLines(f).Length >= count, 5000);
            return File.Exists(f) ? File.ReadAllLines(f) : new string[0];
        }

        public void Dispose()
        {
            // The timer is stopped first, so nothing answers or reads forms while they are being
            // closed.
            timer.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
            Environment.CurrentDirectory = cwd;
            Environment.SetEnvironmentVariable("PATH", path);
            Directory.Delete(Dir, true);
        }
    }
}
