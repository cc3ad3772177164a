/*
 * Non-persistent parameters for the shift-swap and compensatory-leave report. On creation the date
 * range defaults to the current month. GetCriteria turns the range and an optional employee into a
 * filter on YuanRiqi, XinRiqi and DiaobanTiaoxiu.Yuangong, and GetSorting adds no sort order.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Reports;
using HR.Module.Renshi;

namespace HR.Module.Reports
{
    [CustomAttribute("Caption", "调班调休报表参数")]
    [NonPersistentAttribute]
    public class DiaobanTiaoxiu_RP : ReportParametersObjectBase
    {
        /// <summary>
        /// Plain fields, because this object is never stored; its values last only as long as the
        /// parameter object does.
        /// </summary>
        DateTime _BeginDate;
        DateTime _EndDate;
        Yuangong _Yuangong = null;

        // 一定要有
        public DiaobanTiaoxiu_RP(DevExpress.Xpo.Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            DateTime now = DateTime.Now;
            // Example: in a 31-day month, BeginDate is day 1 at midnight, and adding one month
            // then subtracting one day gives EndDate as day 31.
            BeginDate = new DateTime(now.Year, now.Month, 1);
            EndDate = BeginDate.AddMonths(1).AddDays(-1);
        }

        [CustomAttribute("Caption", "开始日期")]
        [CustomAttribute("Index", "0")]
        public DateTime BeginDate
        {
            get { return _BeginDate; }
            set { _BeginDate = value; }
        }

        [CustomAttribute("Caption", "结束日期")]
        [CustomAttribute("Index", "1")]
        public DateTime EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        [CustomAttribute("Caption", "员工")]
        [CustomAttribute("Index", "2")]
        public Yuangong Yuangong
        {
            get { return _Yuangong; }
            set { _Yuangong = value; }
        }

        /// <summary>
        /// 生成Criteria
        /// </summary>
        /// <returns></returns>
        public override CriteriaOperator GetCriteria()
        {
            // Starts as a null criteria, so if neither condition below applies, no filter is
            // returned.
            CriteriaOperator criteria = CriteriaOperator.Parse(null);

            // 筛选开始日期和结束日期
            if (EndDate >= BeginDate)
            {
                // The upper bound is the day after EndDate, exclusive, so the whole end day is
                // included: with EndDate on day 30, a record at 15:00 on day 30 still matches. A
                // row matches if either its original or its new date falls in the range.
                criteria = CriteriaOperator.Parse("((YuanRiqi >= ? && YuanRiqi < ?) OR (XinRiqi >= ? && XinRiqi < ?))",
                BeginDate, EndDate.AddDays(1),
                BeginDate, EndDate.AddDays(1));
            }

            // 如果员工不为空，则加上员工的条件
            if (Yuangong != null)
            {
                // The employee is compared through each row's DiaobanTiaoxiu reference, so rows
                // must link to a DiaobanTiaoxiu object carrying the employee.
                criteria = CriteriaOperator.And(criteria, CriteriaOperator.Parse("DiaobanTiaoxiu.Yuangong = ?",
                Yuangong));
            }

            return criteria;
        }

        /// <summary>
        /// Returns an empty collection, so the report applies no sort order of its own.
        /// </summary>
        public override SortingCollection GetSorting()
        {
            return new SortingCollection();
        }
    }
}
