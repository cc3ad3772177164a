/*
 * Limits the list view with the target id to records whose FashengRiqi falls on the current local
 * day, by setting a criterion once that view's controls have been created.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Utils;

using DevExpress.ExpressApp.Win;

using DevExpress.ExpressApp.SystemModule;



using System.Data.SqlClient;








namespace HR.Module.Win.Controller
{
    public class YuangongGuanzhu_ListView_Filter_Today_ViewController : DevExpress.ExpressApp.ViewController
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Designer generated code

        private void InitializeComponent()
        {
            this.TargetViewId = "YuangongGuanzhu_ListView_Filter_Today";
            this.ViewControlsCreated += new System.EventHandler(this.YuangongGuanzhu_ListView_Filter_Today_ViewController_ViewControlsCreated);
        }

#endregion

        private System.ComponentModel.IContainer components = null;

        public YuangongGuanzhu_ListView_Filter_Today_ViewController()
        {
            InitializeComponent();
            this.RegisterActions(components);
        }

        private void YuangongGuanzhu_ListView_Filter_Today_ViewController_ViewControlsCreated(object sender, System.EventArgs e)
        {
            // Midnight of today's local date: for example, 14:30 today becomes 00:00 today.
            DateTime start = DateTime.Now.Date;

            DevExpress.ExpressApp.ListView LV = View as DevExpress.ExpressApp.ListView;

            // This is a half-open range from 00:00 today up to, but not including, 00:00 tomorrow,
            // so a record dated 23:59 today matches. Writing under the key "Filter1" replaces any
            // earlier criterion stored under that same key.
            LV.CollectionSource.Criteria["Filter1"] = CriteriaOperator.Parse("FashengRiqi >= ? AND FashengRiqi < ?", start.Date, start.Date.AddDays(1));
        }
    }
}
