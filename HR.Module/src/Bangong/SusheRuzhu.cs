/*
 * Persistent dormitory check-in record: one row ties an employee (Yuangong) to a dormitory (Sushe)
 * with a bed, a move-in date, a head count, a moved-out flag with its date, and remarks. Every
 * property reads and writes through XPO's GetPropertyValue and SetPropertyValue, which keep the
 * value in the object's property store and raise change notifications, and no code links one
 * property to another.
 */
using System;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.Persistent.BaseImpl;
using HR.Module.Renshi;

namespace HR.Module.Bangong
{
    [NavigationItem("办公管理")]
    [CustomAttribute("Caption", "入住员工")]
    [DefaultClassOptions]
    public class SusheRuzhu : BaseObject
    {
        public SusheRuzhu(Session session)
            : base(session)
        {
        }

        [CustomAttribute("Caption", "宿舍")]
        public Sushe Sushe
        {
            get { return GetPropertyValue<Sushe>("Sushe"); }
            set { SetPropertyValue<Sushe>("Sushe", value); }
        }

        [CustomAttribute("Caption", "入住员工")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set { SetPropertyValue<Yuangong>("Yuangong", value); }
        }

        [CustomAttribute("Caption", "床号")]
        public string Chuanghao
        {
            get { return GetPropertyValue<string>("Chuanghao"); }
            set { SetPropertyValue<string>("Chuanghao", value); }
        }

        /// <summary>
        /// Unset, this non-nullable date reads as DateTime.MinValue, and so does BanchuRiqi.
        /// </summary>
        [CustomAttribute("Caption", "入住日期")]
        public DateTime RuzhuRiqi
        {
            get { return GetPropertyValue<DateTime>("RuzhuRiqi"); }
            set { SetPropertyValue<DateTime>("RuzhuRiqi", value); }
        }

        /// <summary>
        /// Stored as entered; it isn't counted from the other records of the same dormitory.
        /// </summary>
        [CustomAttribute("Caption", "人数")]
        public int Renshu
        {
            get { return GetPropertyValue<int>("Renshu"); }
            set { SetPropertyValue<int>("Renshu", value); }
        }

        /// <summary>
        /// Setting Banchu doesn't fill BanchuRiqi, nor the reverse, so the two only agree when both
        /// are edited.
        /// </summary>
        [CustomAttribute("Caption", "是否搬出")]
        public bool Banchu
        {
            get { return GetPropertyValue<bool>("Banchu"); }
            set { SetPropertyValue<bool>("Banchu", value); }
        }


        [CustomAttribute("Caption", "搬出日期")]
        public DateTime BanchuRiqi
        {
            get { return GetPropertyValue<DateTime>("BanchuRiqi"); }
            set { SetPropertyValue<DateTime>("BanchuRiqi", value); }
        }

        [CustomAttribute("Caption", "备注信息")]
        public string Beizhu
        {
            get { return GetPropertyValue<string>("Beizhu"); }
            set { SetPropertyValue<string>("Beizhu", value); }
        }
    }
}
