/*
 * Intercepts the main window's navigation so that choosing the item with Id "FabuZhaopin" runs
 * code instead of opening a view. Each choice makes a fresh object space and reads the first
 * Config record. If the flag is set, the choice goes straight to MelviriaHelper.FabuZhaopin.
 * Otherwise a small form is shown, and the form field keeps it so that a second choice brings the
 * same window forward. The form's button and check box share that object space and that Config
 * through their handlers.
 */
using System;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.XtraEditors;
using HR.Module.Misc;
using HR.Module.Win.UserControls;

namespace HR.Module.Win.Controller
{
    // Hosts xuc_FabuZhaopin for the navigation item "发布招聘"; with Config's flag set the item opens the site's page at once.
    public class FabuZhaopin_WindowController : WindowController
    {
        XtraForm form;

        public FabuZhaopin_WindowController()
        {
            this.TargetWindowType = WindowType.Main;
            this.Activated += new EventHandler(FabuZhaopin_WindowController_Activated);
        }

        void FabuZhaopin_WindowController_Activated(object sender, EventArgs e)
        {
            // Subscribing on activation, once Frame is set, makes every navigation choice in this
            // window pass through the handler below.
            Frame.GetController<ShowNavigationItemController>().CustomShowNavigationItem += new EventHandler<CustomShowNavigationItemEventArgs>(FabuZhaopin_CustomShowNavigationItem);
        }

        void FabuZhaopin_CustomShowNavigationItem(object sender, CustomShowNavigationItemEventArgs e)
        {
            if (e.ActionArguments.SelectedChoiceActionItem == null || e.ActionArguments.SelectedChoiceActionItem.Id != "FabuZhaopin")
            {
                return;
            }
            // Handled stops the default navigation, so no view opens for this item whichever
            // branch follows.
            e.Handled = true;
            ObjectSpace os = Application.CreateObjectSpace();
            Config config = os.FindObject<Config>(null);
            if (config != null && config.ZhijieDakaiFabuZhaopin)
            {
                MelviriaHelper.FabuZhaopin(os);
                return;
            }
            // IsDisposed turns true once the user closes the form, so a closed window is rebuilt
            // rather than reused.
            if (form != null && !form.IsDisposed)
            {
                form.Activate();
                return;
            }
            xuc_FabuZhaopin uc = new xuc_FabuZhaopin();
            uc.Application = Application;
            uc.Dock = DockStyle.Fill;
            uc.btn_FabuZhaopin.Click += delegate
            {
                try
                {
                    MelviriaHelper.FabuZhaopin(os);
                    uc.lbl_tips.Text = "已打开发布招聘网页";
                }
                catch (Exception ex)
                {
                    // A failure shows only its message in the label and is not rethrown.
                    uc.lbl_tips.Text = ex.Message;
                }
            };
            uc.chk_Zhijiedakai.CheckedChanged += delegate
            {
                // With no Config record, ticking the box changes nothing that is stored.
                if (config != null)
                {
                    config.ZhijieDakaiFabuZhaopin = uc.chk_Zhijiedakai.Checked;
                    config.Save();
                    os.CommitChanges();
                }
            };
            form = new XtraForm();
            form.Text = "发布招聘";
            form.ClientSize = new System.Drawing.Size(360, 64);
            form.Controls.Add(uc);
            form.Show(Window.Template);
        }
    }
}
