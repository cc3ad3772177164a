/*
 * Row type for the employee-departure summary report (员工离职分类汇总), one row per department and
 * departure method, with its head count in Shuliang. The attributes make it read-only, keep it out
 * of navigation and remove the New action, so users cannot create rows in the UI.
 */
using DevExpress.Xpo;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Validation;
using DevExpress.Data.Filtering;

namespace HR.Module.Reports
{
    /// <summary>
    /// 员工离职分类汇总报表数据来源 
    /// </summary>
    [DevExpress.Xpo.CustomAttribute("Caption", "员工离职分类汇总")]
    [DevExpress.Xpo.CustomAttribute("AllowEdit", "false")]//不允许编辑
    [DevExpress.Persistent.Base.DefaultClassOptions]//缺省属性设置，如新建、编辑、删除
    [DevExpress.Persistent.Base.NavigationItem(false)]//是否显示，false为不显示   
    [DevExpress.Persistent.Base.CreatableItem(false)]//是否允许创建，false为不允许创建
    public class YuangongLizhiFangshi_G : DevExpress.Persistent.BaseImpl.BaseObject
    {
        public YuangongLizhiFangshi_G(DevExpress.Xpo.Session session) : base(session) { }

        /// <summary>
        /// Each pair holds a key next to its display name, here the department's key string and its
        /// shown name; both are plain strings, not references.
        /// </summary>
        string bumenKey;
        /// <summary>
        /// 部门
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "部门Key")]
        public string BumenKey
        {
            // Unlike the other classes, these accessors use plain fields and raise no XPO change
            // notification, so a bound view is not told when a value is set after it is displayed.
            get { return bumenKey; }
            set { bumenKey = value; }
        }

        string bumen;
        /// <summary>
        /// 部门
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "部门")]
        public string Bumen
        {
            get { return bumen; }
            set { bumen = value; }
        }

        string lizhiFangshiKey;
        /// <summary>
        /// 离职方式
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "离职方式Key")]
        public string LizhiFangshiKey
        {
            get { return lizhiFangshiKey; }
            set { lizhiFangshiKey = value; }
        }

        string lizhiFangshi;
        /// <summary>
        /// 离职方式
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "离职方式")]
        public string LizhiFangshi
        {
            get { return lizhiFangshi; }
            set { lizhiFangshi = value; }
        }

        int shuliang;
        /// <summary>
        /// 数量
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "数量")]
        public int Shuliang
        {
            get { return shuliang; }
            set { shuliang = value; }
        }
    }
}
