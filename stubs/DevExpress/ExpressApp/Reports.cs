// Stand-in for XAF reports: a report's parameters object gives the criteria and sorting of its data.
using DevExpress.Data.Filtering;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp.Reports
{
    [NonPersistent]
    public abstract class ReportParametersObjectBase : BaseObject
    {
        protected ReportParametersObjectBase(Session session) : base(session) { }
        public abstract CriteriaOperator GetCriteria();
        public abstract SortingCollection GetSorting();
    }
}
