/*
 * Holds the site's customer-service contact details for this company as a persistent record whose
 * fields views show read-only. The parameterless UpdateLianxiMelviria asks MelviriaHelper for a
 * UserService and reads one UserInfo. It passes that object's salesperson, phone, fax and hotline
 * fields to the five-string overload, which writes them onto the record found by
 * GetLianxiMelviria, stamps GengxinShijian and commits.
 */
using System;
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;

using Goodjob.Software.ServiceLayer;
using Goodjob.Software.ServiceLayer.UserService;

namespace HR.Module.Melviria
{
    /// <summary>
    /// 联系俊才
    /// </summary>
    [Custom("Caption", "联系俊才")]
    [NavigationItem("俊才招聘")]
    [CreatableItem(false)]
    [DefaultClassOptions]
    public class LianxiMelviria : BaseObject
    {
        public LianxiMelviria(Session session)
            : base(session)
        {
        }

        #region 俊才基本信息

        [Custom("Caption", "贵公司客户专员")]
        [ReadOnly(true)]
        public string KehuZhuanyuan
        {
            get
            {
                // Written only through UpdateLianxiMelviria from the site's ServiceSalerName.
                return GetPropertyValue<string>("KehuZhuanyuan");
            }
            set
            {
                SetPropertyValue<string>("KehuZhuanyuan", value);
            }
        }

        /// <summary>
        /// ReadOnly(true) on this and the following fields blocks editing in views, while the
        /// setters still let UpdateLianxiMelviria write them.
        /// </summary>
        [Custom("Caption", "直线电话")]
        [ReadOnly(true)]
        public string ZhixianDianhua
        {
            get
            {
                return GetPropertyValue<string>("ZhixianDianhua");
            }
            set
            {
                SetPropertyValue<string>("ZhixianDianhua", value);
            }
        }

        [Custom("Caption", "传真号码")]
        [ReadOnly(true)]
        public string Chuanzhen
        {
            get
            {
                return GetPropertyValue<string>("Chuanzhen");
            }
            set
            {
                SetPropertyValue<string>("Chuanzhen", value);
            }
        }

        [Custom("Caption", "统一客服投诉热线")]
        [ReadOnly(true)]
        public string TongyiTouSuRexian
        {
            get
            {
                return GetPropertyValue<string>("TongyiTouSuRexian");
            }
            set
            {
                SetPropertyValue<string>("TongyiTouSuRexian", value);
            }
        }


        [Custom("Caption", "公司总机")]
        [ReadOnly(true)]
        public string ZongjiHaoma
        {
            get
            {
                return GetPropertyValue<string>("ZongjiHaoma");
            }
            set
            {
                SetPropertyValue<string>("ZongjiHaoma", value);
            }
        }


        /// <summary>
        /// 更新时间
        /// </summary>
        [Custom("Caption", "更新时间")]
        [ReadOnly(true)]
        public DateTime GengxinShijian
        {
            get
            {
                return GetPropertyValue<DateTime>("GengxinShijian");
            }
            set
            {
                SetPropertyValue<DateTime>("GengxinShijian", value);
            }
        }
        #region 俊才静态方法

        /// <summary>
        /// A null criteria matches every row, so this returns whichever LianxiMelviria FindObject
        /// meets first, or null when none exists.
        /// </summary>
        public static LianxiMelviria GetLianxiMelviria(ObjectSpace os)
        {
            return os.FindObject<LianxiMelviria>(null);
        
        }

        public static string UpdateLianxiMelviria(ObjectSpace os,
            string kehuZhuanyuan, string zhixianDianhua, string chuanzhen, string tongyiTouSuRexian, string zongjiHaoma)
        {
            // Always returned empty. When no record exists, the passed values are dropped and
            // nothing is saved or committed.
            string error = "";

            LianxiMelviria lxjc = GetLianxiMelviria(os);
            if (lxjc != null)
            {
                lxjc.KehuZhuanyuan = kehuZhuanyuan;
                lxjc.ZhixianDianhua = zhixianDianhua;
                lxjc.Chuanzhen = chuanzhen;
                lxjc.TongyiTouSuRexian = tongyiTouSuRexian;
                lxjc.ZongjiHaoma = zongjiHaoma;
                // Local current time, marking when the values were last copied in.
                lxjc.GengxinShijian = DateTime.Now;
                lxjc.Save();
                os.CommitChanges();
            }
            return error;
        }

        public static string UpdateLianxiMelviria(ObjectSpace os)
        {
            string error = "";

            UserService bll = MelviriaHelper.CreateUserServiceDal(os);
            UserInfo user = bll.GetUserList();
            // A null user leaves the record untouched, and the method still returns an empty
            // string.
            if (user != null)
            {
                // The fields map in order: ServiceSalerName to KehuZhuanyuan, ServiceSalerPhone to
                // ZhixianDianhua, Fax to Chuanzhen, HotPhone to TongyiTouSuRexian, and HomePhone
                // to ZongjiHaoma.
                error = UpdateLianxiMelviria(os, user.ServiceSalerName, user.ServiceSalerPhone, user.Fax, user.HotPhone, user.HomePhone);

            }
            return error;
        }
        #endregion

        #endregion

    }

}
