/*
 * Supplies the non-persistent parameter form for an overtime report. It defaults to the current
 * calendar month and turns the chosen dates and optional employee into a filter on records flagged
 * IsJiaban.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Reports;
using DevExpress.Persistent.BaseImpl;

#region 加班明细

namespace HR.Module.Reports
{
    [CustomAttribute("Caption", "加班明细报表参数")]
    [NonPersistent()]
    public class YuangongJiaban_RP : ReportParametersObjectBase
    {
        public YuangongJiaban_RP(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            DateTime dateNow = DateTime.Now;
            // Runs from the first day of this month to its last day: AddMonths(1) gives the first
            // of next month, and AddDays(-1) steps back, e.g. to day 30 for a 30-day month.
            BeginDate = new DateTime(dateNow.Year,dateNow.Month, 1);
            EndDate = BeginDate.AddMonths(1).AddDays(-1);
        }

        DateTime beginDate, endDate;
		[CustomAttribute("Caption","开始日期")]
		[CustomAttribute("Index","0")]
        public DateTime BeginDate
        {
            get { return beginDate; }
            set { beginDate = value; }
        }
		
        [CustomAttribute("Index","1")]
        [CustomAttribute("Caption","结束日期")]
        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
        HR.Module.Renshi.Yuangong yuangong;
		[CustomAttribute("Caption","员工")]
		[CustomAttribute("Index","2")]
        public HR.Module.Renshi.Yuangong Yuangong
        {
            get { return yuangong; }
            set { yuangong = value; }
        }
		
        public override CriteriaOperator GetCriteria()
        {
            CriteriaOperator criteria = CriteriaOperator.Parse("IsJiaban = true");
            // The upper bound is EndDate plus one day, exclusive, so times on the end date itself
            // are included. If EndDate is before BeginDate, no date filter is applied at all.
            if (EndDate >= BeginDate)
            {
                criteria = CriteriaOperator.And(criteria, CriteriaOperator.Parse("KaoqinJieguo.GongzuoRi >= ? && KaoqinJieguo.GongzuoRi < ?", BeginDate,EndDate.AddDays(1)));
            }
            if (Yuangong != null)
            {
                criteria = CriteriaOperator.And(criteria, CriteriaOperator.Parse("KaoqinJieguo.Yuangong = ?", Yuangong));
            }
            return criteria;
        }

        public override SortingCollection GetSorting()
        {
            // An empty collection leaves the report rows in no specified order.
            return new SortingCollection();
        }
    }
}
#endregion
