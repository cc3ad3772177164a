/*
 * Entry point of the desktop program: it creates the application, takes the connection string
 * named ConnectionString from the configuration file when that entry exists, then calls Setup and
 * Start, passing any exception they throw to the application's own handler.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace HR.Win
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            HRWindowsFormsApplication winApplication = new HRWindowsFormsApplication();
            if (ConfigurationManager.ConnectionStrings["ConnectionString"] != null)
            {
                winApplication.ConnectionString = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
            }
            try
            {
                winApplication.Setup();
                winApplication.Start();
            }
            catch (Exception e)
            {
                winApplication.HandleException(e);
            }
        }
    }
}
