/*
 * Holds one persisted decimal amount, captioned as the tax deduction threshold, which can be
 * edited through the default views.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.ExpressApp;
namespace HR.Module.Info
{
    /// <summary>
    /// 扣税起征点
    /// </summary>
    [CustomAttribute("Caption", "扣税起征点")]
    [DefaultClassOptions]
    public class KoushuiQizhengdian : BaseObject
    {
        public KoushuiQizhengdian(Session session) : base(session) { }

        [CustomAttribute("Caption", "扣除金额")]
        public Decimal Amount
        {
            // No rounding or sign check: a negative amount or one with any number of decimals is
            // stored as entered.
            get { return GetPropertyValue<Decimal>("Amount"); }
            set { SetPropertyValue<Decimal>("Amount", value); }
        }
    }
}
