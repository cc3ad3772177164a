/*
 * Persistent record of one goods entry: number, name, linked employee, item type, kind of
 * operation, supplier, in/out flag, item nature, quantity, unit price, total amount and remarks,
 * listed under the office navigation group. Each property is a plain store-and-notify pass-through
 * to XPO's property store, and the class has no validation or computed values, so every figure is
 * kept exactly as entered.
 */
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.Persistent.BaseImpl;
using HR.Module.Renshi;
using HR.Module.Info;

namespace HR.Module.Bangong
{
    [CustomAttribute("Caption", "物品管理")]
    [NavigationItem("办公管理")]
    [DefaultClassOptions]
    public class Wupin : BaseObject
    {
        /// <summary>
        /// The session passed in owns the object, which is loaded, tracked and saved through that
        /// unit of work.
        /// </summary>
        public Wupin(Session session)
            : base(session)
        {
        }

        [CustomAttribute("Caption", "编号")]
        public string NO
        {
            get { return GetPropertyValue<string>("NO"); }
            set { SetPropertyValue<string>("NO", value); }
        }

        [CustomAttribute("Caption", "名称")]
        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }

        /// <summary>
        /// NoForeignKey keeps XPO from creating a database foreign-key constraint for this
        /// reference, so an employee row can be removed without the database refusing it, and the
        /// reference may then point to nothing.
        /// </summary>
        [CustomAttribute("Caption", "相关员工")]
        [NoForeignKey]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [CustomAttribute("Caption", "物品类型")]
        public WupinLeixing WupinLeixing
        {
            get { return GetPropertyValue<WupinLeixing>("WupinLeixing"); }
            set { SetPropertyValue<WupinLeixing>("WupinLeixing", value); }
        }

        [CustomAttribute("Caption", "操作类型")]
        public WupinCaozuoLeixing WupinCaozuoLeixing
        {
            get { return GetPropertyValue<WupinCaozuoLeixing>("WupinCaozuoLeixing"); }
            set { SetPropertyValue<WupinCaozuoLeixing>("WupinCaozuoLeixing", value); }
        }

        [CustomAttribute("Caption", "供应商")]
        public Gongyingshang Gongyingshang
        {
            get { return GetPropertyValue<Gongyingshang>("Gongyingshang"); }
            set { SetPropertyValue<Gongyingshang>("Gongyingshang", value); }
        }

        [CustomAttribute("Caption", "出入标志")]
        public ChuruBiaozhi ChuruBiaozhi
        {
            get { return GetPropertyValue<ChuruBiaozhi>("ChuruBiaozhi"); }
            set { SetPropertyValue<ChuruBiaozhi>("ChuruBiaozhi", value); }
        }

        [CustomAttribute("Caption", "物品性质")]
        public WupinXingzhi WupinXingzhi
        {
            get { return GetPropertyValue<WupinXingzhi>("WupinXingzhi"); }
            set { SetPropertyValue<WupinXingzhi>("WupinXingzhi", value); }
        }


        /// <summary>
        /// Edited with two decimals (mask f2), so fractional quantities are allowed; Danjia has no
        /// mask of its own.
        /// </summary>
        [CustomAttribute("Caption", "物品数量")]
        [CustomAttribute("EditMask", "f2")]
        public decimal Shuliang
        {
            get { return GetPropertyValue<decimal>("Shuliang"); }
            set { SetPropertyValue<decimal>("Shuliang", value); }
        }

        [CustomAttribute("Caption", "单价")]
        public decimal Danjia
        {
            get { return GetPropertyValue<decimal>("Danjia"); }
            set { SetPropertyValue<decimal>("Danjia", value); }
        }

        /// <summary>
        /// Not derived from Shuliang and Danjia: a quantity of 3 at a unit price of 2.50 doesn't
        /// make this 7.50, since nothing here multiplies them.
        /// </summary>
        [CustomAttribute("Caption", "总金额")]
        public decimal Amount
        {
            get { return GetPropertyValue<decimal>("Amount"); }
            set { SetPropertyValue<decimal>("Amount", value); }
        }

        [CustomAttribute("Caption", "备注说明")]
        public string Beizhu
        {
            get { return GetPropertyValue<string>("Beizhu"); }
            set { SetPropertyValue<string>("Beizhu", value); }
        }
    }
}
