/*
 * Stores the recruitment site account: login, password, key, status code and message fields. The
 * password is held as plain text in memory and as 3DES ciphertext in the database. The Password
 * setter decrypts while XPO loads the object, OnSaving encrypts just before the write, and OnSaved
 * decrypts again afterwards. GetMelviriaZhanghao returns the account record.
 */
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DevExpress.ExpressApp;


namespace HR.Module.Melviria
{
    /// <summary>
    /// 俊才账号
    /// </summary>
    [Custom("Caption", "账号设置")]
    [NavigationItem("俊才招聘")]
    [CreatableItem(false)]
    [DefaultClassOptions]
    public class MelviriaZhanghao : BaseObject
    {
        public MelviriaZhanghao(Session session)
            : base(session)
        {
        }

        protected override void OnSaving()
        {
            // SetPropertyValue writes the stored value directly, skipping the Password setter and
            // its IsLoading branch. Encryption comes before base.OnSaving, so the ciphertext is
            // what gets written.
            SetPropertyValue("Password", SecurityHelper.Encrypt3DES(Password));
            base.OnSaving();
        }

        protected override void OnSaved()
        {
            base.OnSaved();
            // The object goes back to the plain text, as loading gives it, so the view shows it
            // and a second save doesn't encrypt the encrypted form again.
            SetPropertyValue("Password", SecurityHelper.Decrypt3DES(Password));
        }

        /// <summary>
        /// 俊才账户
        /// </summary>
        [Custom("Caption", "俊才网会员账号")]
        [RuleRequiredField("Required_MelviriaZhanghao_Login", DefaultContexts.Save,"请输入会员账号")]
        public string Login
        {
            get { return GetPropertyValue<string>("Login"); }
            set { SetPropertyValue<string>("Login", value); }
        }

        /// <summary>
        /// 登录密码
        /// </summary>
        [Custom("Caption", "登录密码")]
        [RuleRequiredField("Required_MelviriaZhanghao_Password", DefaultContexts.Save, "请输入登录密码")]
        public string Password
        {
            get
            {
                // Holds plain text after loading and after a save, and holds ciphertext only
                // between OnSaving and OnSaved.
                return GetPropertyValue<string>("Password");
            }
            set
            {
                // IsLoading is true while XPO fills the object from the database, where the value
                // is ciphertext. Values set by users or code are kept exactly as given.
                if (IsLoading)
                    SetPropertyValue<string>("Password", SecurityHelper.Decrypt3DES(value));
                else
                    SetPropertyValue<string>("Password", value);
            }
        }

        /// <summary>
        /// 账号密匙
        /// </summary>
        [Custom("Caption", "账号密匙")]
        [RuleRequiredField("Required_MelviriaZhanghao_EncryptedKey", DefaultContexts.Save, "请输入账号密匙")]
        [Browsable(true)]
        public string EncryptedKey
        {
            get { return GetPropertyValue<string>("EncryptedKey"); }
            set { SetPropertyValue<string>("EncryptedKey", value); }
        }

        /// <summary>
        /// 账户有效性
        /// </summary>
        [Custom("Caption", "账号状态")]
        [Custom("AllowEdit", "false")]
        public string Zhuangtai
        {
            // AllowEdit false makes this field's editor read-only in views.
            get { return GetPropertyValue<string>("Zhuangtai"); }
            set { SetPropertyValue<string>("Zhuangtai", value); }
        }

        /// <summary>
        /// 上一次密码
        /// </summary>
        [Browsable(false)]
        public string LastPassword
        {
            get { return GetPropertyValue<string>("LastPassword"); }
        }

        /// <summary>
        /// 消息说明
        /// </summary>
        [Size(2000)]
        [Browsable(false)]
        public string Shuoming
        {
            // Size(2000) allows up to 2000 characters in the column, more than XPO's default
            // string length.
            get { return GetPropertyValue<string>("Shuoming"); }
            set { SetPropertyValue<string>("Shuoming", value); }
        }

        #region 俊才静态方法
        public static MelviriaZhanghao GetMelviriaZhanghao(ObjectSpace os)
        {
            // A null criteria matches any row, so this returns the first account record found, or
            // null when none exists.
            return os.FindObject<MelviriaZhanghao>(null);
        }
        #endregion


        /// <summary>
        /// 俊才返回的状态码0=成功
        /// </summary>
        [Browsable(false)]
        public int Status
        {
            get { return GetPropertyValue<int>("Status"); }
            set { SetPropertyValue<int>("Status", value); }
        }
    }
}
