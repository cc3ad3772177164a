/*
 * Rebuilds the summary rows each time the list opens. All old rows are deleted, the departed
 * employees are grouped by department and departure kind, and one row is written per group. The
 * changes are committed before the view reloads.
 */
using System;
using System.Linq;
using DevExpress.ExpressApp;
using HR.Module.Renshi;
using HR.Module.Reports;

namespace HR.Module.Win.Controller
{
    // Refills the rows of 员工离职分类汇总 from the employees who left, whenever its list opens.
    public class YuangongLizhiFangshi_G_ViewController : ViewController
    {
        public YuangongLizhiFangshi_G_ViewController()
        {
            this.TargetObjectType = typeof(YuangongLizhiFangshi_G);
            this.TargetViewType = ViewType.ListView;
            this.Activated += new EventHandler(YuangongLizhiFangshi_G_ViewController_Activated);
        }

        void YuangongLizhiFangshi_G_ViewController_Activated(object sender, EventArgs e)
        {
            ObjectSpace.Delete(ObjectSpace.GetObjects<YuangongLizhiFangshi_G>(null));
            // The filter runs in memory over every employee. A null department or kind forms its
            // own group and stores empty strings. Example: three departures of kind A and one of
            // kind B from one department give two rows, with Shuliang 3 and 1.
            foreach (var g in ObjectSpace.GetObjects<Yuangong>(null).Where(y => y.IsLizhi).GroupBy(y => new { y.Bumen, y.LizhiFangshi }))
            {
                YuangongLizhiFangshi_G row = ObjectSpace.CreateObject<YuangongLizhiFangshi_G>();
                row.BumenKey = g.Key.Bumen == null ? "" : g.Key.Bumen.Oid.ToString();
                row.Bumen = g.Key.Bumen == null ? "" : g.Key.Bumen.Name;
                row.LizhiFangshiKey = g.Key.LizhiFangshi == null ? "" : g.Key.LizhiFangshi.Oid.ToString();
                row.LizhiFangshi = g.Key.LizhiFangshi == null ? "" : g.Key.LizhiFangshi.Name;
                row.Shuliang = g.Count();
                row.Save();
            }
            ObjectSpace.CommitChanges();
            View.Refresh();
        }
    }
}
