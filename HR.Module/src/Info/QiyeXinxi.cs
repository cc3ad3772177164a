/*
 * Holds the company's registration profile and keeps it as a single record. GetQiyeXinxi looks up
 * whichever stored instance the object space finds first. The detailed UpdateQiyeXinxi overload
 * updates that instance or creates one, writes the fields and commits. The short overload fetches
 * the profile through MelviriaHelper's user service and passes its fields by position to the
 * detailed overload, so the two parameter lists must stay in step. Neither update reports anything
 * through its return value, which stays an empty string.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.ComponentModel;
using DevExpress.Xpo.DB;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.ExpressApp;
using UserService = Goodjob.Software.ServiceLayer.UserService;
using DevExpress.Xpo.Metadata;

namespace HR.Module.Info
{
    /// <summary>
    /// DefaultProperty makes Name the text shown when this record appears in lookups.
    /// NavigationItem places its list under the group named in the attribute.
    /// </summary>
    [CustomAttribute("Caption", "企业信息")]
    [DefaultClassOptions]
    [DefaultProperty("Name")]
    [NavigationItem("组织架构")]
    public class QiyeXinxi : BaseObject
    {
        public QiyeXinxi(Session session) : base(session) { }

        [CustomAttribute("Caption", "企业名称")]
        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue<string>("Name", value); }
        }

        [CustomAttribute("Caption", "注册号")]
        public string ZhuceHao
        {
            get { return GetPropertyValue<string>("ZhuceHao"); }
            set { SetPropertyValue<string>("ZhuceHao", value); }
        }

        [CustomAttribute("Caption", "企业住所")]
        public string QiyeZhusuo
        {
            get { return GetPropertyValue<string>("QiyeZhusuo"); }
            set { SetPropertyValue<string>("QiyeZhusuo", value); }
        }

        [CustomAttribute("Caption", "法人")]
        public string Faren
        {
            get { return GetPropertyValue<string>("Faren"); }
            set { SetPropertyValue<string>("Faren", value); }
        }

        [CustomAttribute("Caption", "公司类型")]
        public string GongsiLeixing
        {
            get { return GetPropertyValue<string>("GongsiLeixing"); }
            set { SetPropertyValue<string>("GongsiLeixing", value); }
        }

        /// <summary>
        /// This decimal is hidden from the UI and is not written by either update method. The
        /// visible field with the same caption is the string ZucheZibenFanwei below.
        /// </summary>
        [Browsable(false)]
        [CustomAttribute("Caption", "注册资本")]
        public decimal ZucheZiben
        {
            get { return GetPropertyValue<decimal>("ZucheZiben"); }
            set { SetPropertyValue<decimal>("ZucheZiben", value); }
        }

        [CustomAttribute("Caption", "注册资本")]
        public string ZucheZibenFanwei
        {
            get { return GetPropertyValue<string>("ZucheZibenFanwei"); }
            set { SetPropertyValue<string>("ZucheZibenFanwei", value); }
        }

        /// <summary>
        /// As with ZucheZiben, this decimal is hidden and not set by the updates;
        /// ShishouZibenFanwei carries the displayed value.
        /// </summary>
        [CustomAttribute("Caption", "实收资本")]
        [Browsable(false)]
        public decimal ShishouZiben
        {
            get { return GetPropertyValue<decimal>("ShishouZiben"); }
            set { SetPropertyValue<decimal>("ShishouZiben", value); }
        }

        [CustomAttribute("Caption", "实收资本")]
        public string ShishouZibenFanwei
        {
            get { return GetPropertyValue<string>("ShishouZibenFanwei"); }
            set { SetPropertyValue<string>("ShishouZibenFanwei", value); }
        }

        /// <summary>
        /// Size(500) sets the column to 500 characters, and UpdateQiyeXinxi truncates its input to
        /// fit.
        /// </summary>
        [CustomAttribute("Caption", "经营范围")]
        [Size(500)]
        public string JingyinFawei
        {
            get { return GetPropertyValue<string>("JingyinFawei"); }
            set { SetPropertyValue<string>("JingyinFawei", value); }
        }

        [CustomAttribute("Caption", "成立日期")]
        public DateTime ChengliRiqi
        {
            get { return GetPropertyValue<DateTime>("ChengliRiqi"); }
            set { SetPropertyValue<DateTime>("ChengliRiqi", value); }
        }

        [CustomAttribute("Caption", "核准日期")]
        public DateTime HezhunRiqi
        {
            get { return GetPropertyValue<DateTime>("HezhunRiqi"); }
            set { SetPropertyValue<DateTime>("HezhunRiqi", value); }
        }

        [CustomAttribute("Caption", "登记机关")]
        public string DengjiJiguan
        {
            get { return GetPropertyValue<string>("DengjiJiguan"); }
            set { SetPropertyValue<string>("DengjiJiguan", value); }
        }

        [CustomAttribute("Caption", "公司电话")]
        public string GongsiDianhua
        {
            get { return GetPropertyValue<string>("GongsiDianhua"); }
            set { SetPropertyValue<string>("GongsiDianhua", value); }
        }

        [CustomAttribute("Caption", "公司网站")]
        public string GongsiWangzhan
        {
            get { return GetPropertyValue<string>("GongsiWangzhan"); }
            set { SetPropertyValue<string>("GongsiWangzhan", value); }
        }
        [CustomAttribute("Caption", "公司简介")]
        [Size(500)]

        public string GongsiJianjie
        {
            get { return GetPropertyValue<string>("GongsiJianjie"); }
            set { SetPropertyValue<string>("GongsiJianjie", value); }
        }

        /// <summary>
        /// Null criteria match any record, so this returns the first one found, or null when none
        /// has been stored. If several are stored, this code does not fix which one is returned.
        /// </summary>
        public static QiyeXinxi GetQiyeXinxi(ObjectSpace os)
        {
            return os.FindObject<QiyeXinxi>(null);
        }
        public static string UpdateQiyeXinxi(ObjectSpace os,string name,string zhuceHao,string qiyeZhusuo,string faren,string gongsiLeixing,
            string zucheZibenFW, string shishouZibenFW, string jingyinFawei,DateTime chengliRiqi, DateTime hezhunRiqi,
            string dengjiJiguan,string gongsiWangzhan,string gongsiJianjie,string gongsiDianhua)
        {
            string result = "";
            // Reusing the existing record when there is one makes repeated calls overwrite it
            // rather than add rows.
            QiyeXinxi info = GetQiyeXinxi(os);
            if (info == null)
            {
                info = os.CreateObject<QiyeXinxi>();
            }
            info.Name = name;
            info.ZhuceHao = zhuceHao;
            info.QiyeZhusuo = qiyeZhusuo;
            info.Faren = faren;
            info.GongsiLeixing = gongsiLeixing;
            // The capital range strings are replaced only when non-empty; passing null or empty
            // keeps the stored value.
            if (!string.IsNullOrEmpty(zucheZibenFW))
                info.ZucheZibenFanwei = zucheZibenFW;
            if (!string.IsNullOrEmpty(shishouZibenFW))
                info.ShishouZibenFanwei = shishouZibenFW;
            // Trims to the 500-character column, e.g. a 620-character text keeps its first 500
            // characters. jingyinFawei and gongsiJianjie must not be null, because .Length is read
            // on them.
            info.JingyinFawei = jingyinFawei.Length > 500 ? jingyinFawei.Substring(0, 500) : jingyinFawei;
            info.ChengliRiqi = chengliRiqi;
            info.HezhunRiqi = hezhunRiqi;
            info.DengjiJiguan = dengjiJiguan;
            info.GongsiWangzhan = gongsiWangzhan;
            info.GongsiJianjie = gongsiJianjie.Length > 500 ? gongsiJianjie.Substring(0,500) : gongsiJianjie;
            info.GongsiDianhua = gongsiDianhua;
            // Save marks the object for persistence, and CommitChanges writes the pending change
            // through the object space.
            info.Save();
            os.CommitChanges();
            return result;
        }
        public static string UpdateQiyeXinxi(ObjectSpace os)
        {
            string result = "";
            // When the service returns null, nothing is written and the method returns an empty
            // string.
            UserService.HrBasicInfo model = MelviriaHelper.CreateUserServiceDal(os).GetCompanyRegisterList(1);
            if (model != null)
            {
                // shishouZibenFW receives an empty string, so the stored ShishouZibenFanwei is
                // kept. CallingName and CompanyIntroduction pass through the 500-character trim,
                // and a null in either would throw there.
                result = UpdateQiyeXinxi(os, model.MemName, model.LicenceNumber, model.Address, model.ContactPerson, model.ProperityName, 
                    model.RegisterFundName, "",model.CallingName, model.RegisterDate, 
                    model.FoundDate, model.RegisterFundName, model.HomePage, model.CompanyIntroduction, model.ContactTel);
            }
            return result;
        }
    }
}
