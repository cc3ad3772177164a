/*
 * Defines a persistent XPO record for the contact card screen: a name, a reference to a
 * MingpianLeibie object, and free-text strings whose captions label them as phone numbers, email,
 * address, postal code, web address, business scope and remarks. Every property reads and writes
 * through XPO's GetPropertyValue and SetPropertyValue under its own name, so the class needs no
 * backing fields and each set raises a change notification. DefaultClassOptions lets the XAF
 * application list and create these records, and each Custom Caption attribute sets the text the
 * UI shows.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DevExpress.ExpressApp;
using HR.Module.Info;

namespace HR.Module.Bangong
{
    [DefaultClassOptions]
    [Custom("Caption", "名片管理")]
    public class Mingpian : BaseObject
    {
        /// <summary>
        /// XPO creates and loads records through this Session constructor, so it must stay even
        /// though it adds nothing to the base.
        /// </summary>
        public Mingpian(Session session)
            : base(session)
        {
        }
        [Custom("Caption", "名称")]
        public string Name
        {
            get
            {
                return GetPropertyValue<string>("Name");
            }
            set
            {
                SetPropertyValue<string>("Name", value);
            }
        }
        /// <summary>
        /// This is a reference to another persistent object rather than a string, so the stored
        /// value is that object's key and the editor offers existing MingpianLeibie records.
        /// </summary>
        [Custom("Caption", "名片类别")]
        public MingpianLeibie MingpianLeibie
        {
            get
            {
                return GetPropertyValue<MingpianLeibie>("MingpianLeibie");
            }
            set
            {
                SetPropertyValue<MingpianLeibie>("MingpianLeibie", value);
            }
        }
        [Custom("Caption", "办公电话")]
        public string GudingDianhua
        {
            get
            {
                return GetPropertyValue<string>("GudingDianhua");
            }
            set
            {
                SetPropertyValue<string>("GudingDianhua", value);
            }
        }
        [Custom("Caption", "移动电话")]
        public string ShoujiHaoma
        {
            get
            {
                return GetPropertyValue<string>("ShoujiHaoma");
            }
            set
            {
                SetPropertyValue<string>("ShoujiHaoma", value);
            }
        }
        [Custom("Caption", "邮箱账号")]
        public string Youxiang
        {
            get
            {
                return GetPropertyValue<string>("Youxiang");
            }
            set
            {
                SetPropertyValue<string>("Youxiang", value);
            }
        }
        [Custom("Caption", "ＱＱ号码")]
        public string QQ
        {
            get
            {
                return GetPropertyValue<string>("QQ");
            }
            set
            {
                SetPropertyValue<string>("QQ", value);
            }
        }
        [Custom("Caption", "地址")]
        public string Dizhi
        {
            get
            {
                return GetPropertyValue<string>("Dizhi");
            }
            set
            {
                SetPropertyValue<string>("Dizhi", value);
            }
        }
        [Custom("Caption", "邮编")]
        public string Youbian
        {
            get
            {
                return GetPropertyValue<string>("Youbian");
            }
            set
            {
                SetPropertyValue<string>("Youbian", value);
            }
        }
        /// <summary>
        /// The string passed to GetPropertyValue and SetPropertyValue must match the property name
        /// Wagnzhi exactly; renaming the property means changing both strings too.
        /// </summary>
        [Custom("Caption", "网址")]
        public string Wagnzhi
        {
            get
            {
                return GetPropertyValue<string>("Wagnzhi");
            }
            set
            {
                SetPropertyValue<string>("Wagnzhi", value);
            }
        }
        /// <summary>
        /// Size(500) widens the stored column beyond XPO's default string length, which every other
        /// string in this class keeps.
        /// </summary>
        [Custom("Caption", "经营范围"), 
        Size(500)]
        public string JingyingFanwei
        {
            get
            {
                return GetPropertyValue<string>("JingyingFanwei");
            }
            set
            {
                SetPropertyValue<string>("JingyingFanwei", value);
            }
        }
        [Custom("Caption", "备注")]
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
    }
}
