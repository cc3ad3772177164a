/*
 * A department record whose Parent links build the organisation tree, with null at the top; Name
 * is its display text. Yuangongs is not stored: each read builds a new XPCollection of the
 * employees whose Bumen is this department.
 */
using System.ComponentModel;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using HR.Module.Renshi;

namespace HR.Module.Info
{
    [DefaultClassOptions]
    [DefaultProperty("Name")]
    [Custom("Caption", "部门")]
    [NavigationItem("组织架构")]
    public class Bumen : BaseObject
    {
        public Bumen(Session session) : base(session) { }

        [Custom("Caption", "名称")]
        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }

        /// <summary>
        /// The attendance dialog takes departments with a null Parent as the first level under its
        /// root node.
        /// </summary>
        [Custom("Caption", "上级部门")]
        public Bumen Parent
        {
            get { return GetPropertyValue<Bumen>("Parent"); }
            set { SetPropertyValue<Bumen>("Parent", value); }
        }

        [Custom("Caption", "员工")]
        public XPCollection<Yuangong> Yuangongs
        {
            get { return new XPCollection<Yuangong>(Session, CriteriaOperator.Parse("Bumen = ?", this)); }
        }
    }
}
