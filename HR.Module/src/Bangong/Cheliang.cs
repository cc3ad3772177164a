/*
 * Persistent vehicle record for a DevExpress XAF application. DefaultClassOptions and the
 * NavigationItem attribute place it under the 办公管理 navigation group with generated list and detail
 * views, and each CustomAttribute Caption supplies the label shown there. Every property reads and
 * writes through XPO's GetPropertyValue and SetPropertyValue, which hold the value in the object
 * under the string key and raise XPO's change notification, so each key must stay equal to its
 * property name. The class holds data only and declares no validation rules, defaults or logic
 * between fields.
 */
using System;
using DevExpress.Xpo;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Validation;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;

namespace HR.Module.Bangong
{
    /// <summary>
    /// 车辆管理
    /// </summary>
    [DevExpress.Xpo.CustomAttribute("Caption", "车辆管理")]// 设定对象的显示名称
    [DevExpress.Persistent.Base.DefaultClassOptions]
    [DevExpress.Persistent.Base.NavigationItem("办公管理")]
    public class Cheliang : DevExpress.Persistent.BaseImpl.BaseObject
    {
        /// <summary>
        /// XPO objects are created inside a Session or UnitOfWork and belong to it. The record is
        /// saved only when that session commits, and it should not be linked to objects from
        /// another session.
        /// </summary>
        public Cheliang(DevExpress.Xpo.Session session)
            : base(session)
        {
        }
        /// <summary>
        /// Vehicle number is free text with no required or unique rule, so empty or repeated
        /// numbers save without complaint; the same holds for every other string field here.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "车辆编号")]
        public string NO
        {
            get
            {
                return GetPropertyValue<string>("NO");
            }
            set
            {
                SetPropertyValue<string>("NO", value);
            }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "车牌号码")]
        public string Chepai
        {
            get
            {
                return GetPropertyValue<string>("Chepai");
            }
            set
            {
                SetPropertyValue<string>("Chepai", value);
            }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "车辆型号")]
        public string Chexing
        {
            get
            {
                return GetPropertyValue<string>("Chexing");
            }
            set
            {
                SetPropertyValue<string>("Chexing", value);
            }
        }

        /// <summary>
        /// Driver, and the later 车主 (owner) property, hold references to other objects rather than
        /// copies of their text. Neither carries an Association attribute, so this class declares
        /// no matching collection of vehicles on the other side.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "驾驶员")]
        public HR.Module.Info.Jiashiyuan Jiashiyuan
        {
            get
            {
                return GetPropertyValue<HR.Module.Info.Jiashiyuan>("Jiashiyuan");
            }
            set
            {
                SetPropertyValue<HR.Module.Info.Jiashiyuan>("Jiashiyuan", value);
            }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "车辆颜色")]
        public string Yanse
        {
            get
            {
                return GetPropertyValue<string>("Yanse");
            }
            set
            {
                SetPropertyValue<string>("Yanse", value);
            }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "出厂编号")]
        public string ChuchangBianhao
        {
            get
            {
                return GetPropertyValue<string>("ChuchangBianhao");
            }
            set
            {
                SetPropertyValue<string>("ChuchangBianhao", value);
            }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "发动机号")]
        public string Fadongji
        {
            get
            {
                return GetPropertyValue<string>("Fadongji");
            }
            set
            {
                SetPropertyValue<string>("Fadongji", value);
            }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "车架编号")]
        public string Chejia
        {
            get
            {
                return GetPropertyValue<string>("Chejia");
            }
            set
            {
                SetPropertyValue<string>("Chejia", value);
            }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "底盘编号")]
        public string Dipan
        {
            get
            {
                return GetPropertyValue<string>("Dipan");
            }
            set
            {
                SetPropertyValue<string>("Dipan", value);
            }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "生产厂家")]
        public string Changjia
        {
            get
            {
                return GetPropertyValue<string>("Changjia");
            }
            set
            {
                SetPropertyValue<string>("Changjia", value);
            }
        }
        /// <summary>
        /// Seat count is a non-nullable int, so an unset value reads and saves as 0, and negative
        /// numbers are not rejected.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "额定载人数")]
        public int EdingRenshu
        {
            get
            {
                return GetPropertyValue<int>("EdingRenshu");
            }
            set
            {
                SetPropertyValue<int>("EdingRenshu", value);
            }
        }
        /// <summary>
        /// The f2 edit mask makes the editor show and accept two decimal places, so 1.5 is edited
        /// as 1.50. It shapes input only, and values assigned in code keep whatever scale they
        /// have.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "额定吨位")]
        [DevExpress.Xpo.CustomAttribute("EditMask", "f2")]
        public decimal EdingDunwei
        {
            get
            {
                return GetPropertyValue<decimal>("EdingDunwei");
            }
            set
            {
                SetPropertyValue<decimal>("EdingDunwei", value);
            }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "联系人")]
        public string Lianxiren
        {
            get
            {
                return GetPropertyValue<string>("Lianxiren");
            }
            set
            {
                SetPropertyValue<string>("Lianxiren", value);
            }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "联系电话")]
        public string Dianhua
        {
            get
            {
                return GetPropertyValue<string>("Dianhua");
            }
            set
            {
                SetPropertyValue<string>("Dianhua", value);
            }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "联系手机")]
        public string Shouji
        {
            get
            {
                return GetPropertyValue<string>("Shouji");
            }
            set
            {
                SetPropertyValue<string>("Shouji", value);
            }
        }
        /// <summary>
        /// Purchase date is a non-nullable DateTime, so a record whose date was never set holds
        /// DateTime.MinValue instead of an empty value.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "购入日期")]
        public DateTime GouruRiqi
        {
            get
            {
                return GetPropertyValue<DateTime>("GouruRiqi");
            }
            set
            {
                SetPropertyValue<DateTime>("GouruRiqi", value);
            }
        }
        /// <summary>
        /// Vehicle state uses the CheliangZhuangtai type. Nothing in this class sets it from other
        /// fields such as Tingyong, so the two can disagree.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "车辆状态")]
        public HR.Module.Info.CheliangZhuangtai Zhuangtai
        {
            get
            {
                return GetPropertyValue<HR.Module.Info.CheliangZhuangtai>("Zhuangtai");
            }
            set
            {
                SetPropertyValue<HR.Module.Info.CheliangZhuangtai>("Zhuangtai", value);
            }
        }
        /// <summary>
        /// Rental cost has no edit mask, unlike EdingDunwei, so the editor uses its default decimal
        /// format; negative amounts are not blocked.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "外租费用")]
        public decimal WaizuFeiyong
        {
            get
            {
                return GetPropertyValue<decimal>("WaizuFeiyong");
            }
            set
            {
                SetPropertyValue<decimal>("WaizuFeiyong", value);
            }
        }
        /// <summary>
        /// Captioned 车主 (owner) but typed as an employee, so only an existing Yuangong record can
        /// be chosen, not a free-text owner name. The contact person and phone fields are separate
        /// text and are not filled from this reference.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "车主")]
        public HR.Module.Renshi.Yuangong Yuangong
        {
            get
            {
                return GetPropertyValue<HR.Module.Renshi.Yuangong>("Yuangong");
            }
            set
            {
                SetPropertyValue<HR.Module.Renshi.Yuangong>("Yuangong", value);
            }
        }
        [DevExpress.Xpo.CustomAttribute("Caption", "备注信息")]
        public string Beizhu
        {
            get
            {
                return GetPropertyValue<string>("Beizhu");
            }
            set
            {
                SetPropertyValue<string>("Beizhu", value);
            }
        }
        /// <summary>
        /// Stop-use flag is false for a new record. The class only stores it and does not itself
        /// hide, lock or filter the vehicle when it is set.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "是否停用")]
        public bool Tingyong
        {
            get
            {
                return GetPropertyValue<bool>("Tingyong");
            }
            set
            {
                SetPropertyValue<bool>("Tingyong", value);
            }
        }
    }
}
