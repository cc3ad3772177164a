/*
 * Defines an XPO persistent object for one employee's record: personal, contract, departure,
 * payroll and attendance data, plus owned collections of child records such as work history,
 * rewards, training and insurance entries. Most properties read and write through the base
 * object's named value store. Several read-only flags are criteria aliases, so one expression
 * serves both in-memory evaluation and database filters. The attendance password is plain text in
 * memory and 3DES cipher text in storage, which depends on the KaoqinMima setter, OnSaving and
 * OnSaved working together. A static import path fetches base and contact data through
 * MelviriaHelper, builds and commits the employee with looked-up or newly created reference
 * records, then imports its child records.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using System.Drawing;
using DevExpress.Xpo.Metadata;
using DevExpress.Persistent.Validation;
using Goodjob.Software.ServiceLayer.ResumeService;
using HR.Module.Melviria;
using HR.Module.Bangong;
using HR.Module.Xinchou;
using HR.Module.Peixun;
using HR.Module.Info;

namespace HR.Module.Renshi {
    /// <summary>
    /// The uniqueness rule runs in the Save context and rejects an employee whose KaoqinZhanghao
    /// equals another employee's, showing the given message. The navigation and caption attributes
    /// place the class in the personnel records group of the XAF UI.
    /// </summary>
    [DefaultClassOptions]
    [NavigationItem("人事资料")]
    [CustomAttribute("Caption", "员工资料")]
    [RuleCombinationOfPropertiesIsUnique("Unique_Yuangong_KaoqinZhanghao", DefaultContexts.Save, "KaoqinZhanghao", "已存在相同考勤账号，请修改")]
    public class Yuangong : BaseObject {

        /// <summary>
        /// XPO uses this session constructor both to create new instances and to load stored ones.
        /// No defaults are set here, so DateTime properties start at DateTime.MinValue and
        /// references start at null.
        /// </summary>
        public Yuangong(Session session)
            : base(session) {
        }

        /// <summary>
        /// Runs before XPO writes the row. The in-memory plain text password is replaced by its
        /// 3DES form, so the stored column holds cipher text.
        /// </summary>
        protected override void OnSaving() {
            SetPropertyValue<string>("KaoqinMima", SecurityHelper.Encrypt3DES(KaoqinMima));
            base.OnSaving();
        }

        /// <summary>
        /// Runs after the write has finished, so turning the password back to plain text here does
        /// not change what was stored.
        /// </summary>
        protected override void OnSaved() {
            base.OnSaved();
            // Back to the plain text that loading gives, so a second save doesn't encrypt it again.
            SetPropertyValue<string>("KaoqinMima", SecurityHelper.Decrypt3DES(KaoqinMima));
        }

        /// <summary>
        /// Simple properties like this keep their value in the base class store under a string key.
        /// That key must stay equal to the property name, because XPO maps it to the persistent
        /// member of that name.
        /// </summary>
        [CustomAttribute("Caption", "姓名")]
        public string Name {
            get {
                return GetPropertyValue<string>("Name");
            }
            set {
                SetPropertyValue<string>("Name", value);
            }
        }

        [CustomAttribute("Caption", "工号")]
        public string NO {
            get {
                return GetPropertyValue<string>("NO");
            }
            set {
                SetPropertyValue<string>("NO", value);
            }
        }

        /// <summary>
        /// Reference to a department object. XPO stores it as a key column and loads the referenced
        /// object when the property is read.
        /// </summary>
        [CustomAttribute("Caption", "部门")]
        public Bumen Bumen {
            get {
                return GetPropertyValue<Bumen>("Bumen");
            }
            set {
                SetPropertyValue<Bumen>("Bumen", value);
            }
        }

        [CustomAttribute("Caption", "性别")]
        public Gender Gender {
            get {
                return GetPropertyValue<Gender>("Gender");
            }
            set {
                SetPropertyValue<Gender>("Gender", value);
            }
        }

        [CustomAttribute("Caption", "职称")]
        public JishuZhicheng JishuZhicheng {
            get {
                return GetPropertyValue<JishuZhicheng>("JishuZhicheng");
            }
            set {
                SetPropertyValue<JishuZhicheng>("JishuZhicheng", value);
            }
        }

        [CustomAttribute("Caption", "电话")]
        public string Dianhua {
            get {
                return GetPropertyValue<string>("Dianhua");
            }
            set {
                SetPropertyValue<string>("Dianhua", value);
            }
        }

        [CustomAttribute("Caption", "手机")]
        public string Shouji {
            get {
                return GetPropertyValue<string>("Shouji");
            }
            set {
                SetPropertyValue<string>("Shouji", value);
            }
        }

        [CustomAttribute("Caption", "职位")]
        public Zhiwei Zhiwei {
            get {
                return GetPropertyValue<Zhiwei>("Zhiwei");
            }
            set {
                SetPropertyValue<Zhiwei>("Zhiwei", value);
            }
        }

        [CustomAttribute("Caption", "状态")]
        public ZaizhiZhuangtai Zhuangtai {
            get {
                return GetPropertyValue<ZaizhiZhuangtai>("Zhuangtai");
            }
            set {
                SetPropertyValue<ZaizhiZhuangtai>("Zhuangtai", value);
            }
        }

        [CustomAttribute("Caption", "身份证号码")]
        public string Shenfenzheng {
            get {
                return GetPropertyValue<string>("Shenfenzheng");
            }
            set {
                SetPropertyValue<string>("Shenfenzheng", value);
            }
        }

        [CustomAttribute("Caption", "学历")]
        public Xueli Xueli {
            get {
                return GetPropertyValue<Xueli>("Xueli");
            }
            set {
                SetPropertyValue<Xueli>("Xueli", value);
            }
        }

        /// <summary>
        /// Birth date. The two hidden persistent properties below are derived from it, so changing
        /// it also changes what they write on the next save.
        /// </summary>
        [CustomAttribute("Caption", "出生年月")]
        public DateTime ChushengNianyue {
            get {
                return GetPropertyValue<DateTime>("ChushengNianyue");
            }
            set {
                SetPropertyValue<DateTime>("ChushengNianyue", value);
            }
        }

        [Browsable(false)]
        [Persistent]
        public string ChushengYueRi {
            // The property is read-only yet persistent, so XPO writes the getter's result to its
            // own column on save, and stored rows can be filtered by month-and-day text. A birth
            // date of the 7th of March gives "0307". An unset date (DateTime.MinValue) gives
            // "0101".
            get {
                return ChushengNianyue.ToString("MMdd");
            }
        }

        [Browsable(false)]
        [Persistent]
        public string  ChushengYue {
            get {
                // The month is stored as text without zero padding: March gives "3" and December
                // gives "12", unlike the two-digit month inside ChushengYueRi. An unset date gives
                // "1".
                return ChushengNianyue.Month+"";
            }
        }

        [CustomAttribute("Caption", "毕业学校")]
        public string Xuexiao {
            get {
                return GetPropertyValue<string>("Xuexiao");
            }
            set {
                SetPropertyValue<string>("Xuexiao", value);
            }
        }

        [CustomAttribute("Caption", "民族")]
        public Minzu Minzu {
            get {
                return GetPropertyValue<Minzu>("Minzu");
            }
            set {
                SetPropertyValue<Minzu>("Minzu", value);
            }
        }

        [CustomAttribute("Caption", "政治面貌")]
        public Mianmao Mianmao {
            get {
                return GetPropertyValue<Mianmao>("Mianmao");
            }
            set {
                SetPropertyValue<Mianmao>("Mianmao", value);
            }
        }

        [CustomAttribute("Caption", "专业")]
        public string Zhuanye {
            get {
                return GetPropertyValue<string>("Zhuanye");
            }
            set {
                SetPropertyValue<string>("Zhuanye", value);
            }
        }

        [CustomAttribute("Caption", "婚姻状况")]
        public Hunyin Hunyin {
            get {
                return GetPropertyValue<Hunyin>("Hunyin");
            }
            set {
                SetPropertyValue<Hunyin>("Hunyin", value);
            }
        }

        [CustomAttribute("Caption", "籍贯")]
        public string Jiguan {
            get {
                return GetPropertyValue<string>("Jiguan");
            }
            set {
                SetPropertyValue<string>("Jiguan", value);
            }
        }

        [CustomAttribute("Caption", "毕业日期")]
        public DateTime BiyeRiqi {
            get {
                return GetPropertyValue<DateTime>("BiyeRiqi");
            }
            set {
                SetPropertyValue<DateTime>("BiyeRiqi", value);
            }
        }

        [CustomAttribute("Caption", "家庭地址")]
        public string JiatingDizhi {
            get {
                return GetPropertyValue<string>("JiatingDizhi");
            }
            set {
                SetPropertyValue<string>("JiatingDizhi", value);
            }
        }

        [CustomAttribute("Caption", "户口地址")]
        public string HukouDizhi {
            get {
                return GetPropertyValue<string>("HukouDizhi");
            }
            set {
                SetPropertyValue<string>("HukouDizhi", value);
            }
        }

        [CustomAttribute("Caption", "职工类别")]
        public ZhigongLeibie ZhigongLeibie {
            get {
                return GetPropertyValue<ZhigongLeibie>("ZhigongLeibie");
            }
            set {
                SetPropertyValue<ZhigongLeibie>("ZhigongLeibie", value);
            }
        }

        [CustomAttribute("Caption", "入职日期")]
        public DateTime RuzhiRiqi {
            get {
                return GetPropertyValue<DateTime>("RuzhiRiqi");
            }
            set {
                SetPropertyValue<DateTime>("RuzhiRiqi", value);
            }
        }

        [CustomAttribute("Caption", "特长")]
        public string Techang {
            get {
                return GetPropertyValue<string>("Techang");
            }
            set {
                SetPropertyValue<string>("Techang", value);
            }
        }

        [CustomAttribute("Caption", "电子邮件")]
        public string Email {
            get {
                return GetPropertyValue<string>("Email");
            }
            set {
                SetPropertyValue<string>("Email", value);
            }
        }

        [CustomAttribute("Caption", "QQ")]
        public string QQ {
            get {
                return GetPropertyValue<string>("QQ");
            }
            set {
                SetPropertyValue<string>("QQ", value);
            }
        }

        [CustomAttribute("Caption", "MSN")]
        public string MSN {
            get {
                return GetPropertyValue<string>("MSN");
            }
            set {
                SetPropertyValue<string>("MSN", value);
            }
        }

        [CustomAttribute("Caption", "合同开始日期")]
        public DateTime HetongKaishi {
            get {
                return GetPropertyValue<DateTime>("HetongKaishi");
            }
            set {
                SetPropertyValue<DateTime>("HetongKaishi", value);
            }
        }

        [CustomAttribute("Caption", "合同终止日期")]
        public DateTime HetongZhongzhi {
            get {
                return GetPropertyValue<DateTime>("HetongZhongzhi");
            }
            set {
                SetPropertyValue<DateTime>("HetongZhongzhi", value);
            }
        }

        /// <summary>
        /// Criteria alias that is true when the contract end date is before today or has no value.
        /// GetDate drops the time part, so an end date of today still counts as a current contract,
        /// while yesterday's gives true.
        /// </summary>
        [Browsable(false)]
        [PersistentAlias("HetongZhongzhi < GetDate(Today()) || HetongZhongzhi IS NULL")]
        public bool IsWeiQianHetong {
            get {
                // EvaluateAlias computes the alias for this object in memory, and
                // Convert.ToBoolean turns a null result into false. Filters that use the name
                // IsWeiQianHetong are translated to the same expression in the database query.
                return Convert.ToBoolean(EvaluateAlias("IsWeiQianHetong"));
            }
        }

        [CustomAttribute("Caption", "试用结束日期")]
        public DateTime ShiyongJieshuRiqi {
            get {
                return GetPropertyValue<DateTime>("ShiyongJieshuRiqi");
            }
            set {
                SetPropertyValue<DateTime>("ShiyongJieshuRiqi", value);
            }
        }

        [CustomAttribute("Caption", "招聘来源")]
        public ZhaopinLaiyuan ZhaopinLaiyuan {
            get {
                return GetPropertyValue<ZhaopinLaiyuan>("ZhaopinLaiyuan");
            }
            set {
                SetPropertyValue<ZhaopinLaiyuan>("ZhaopinLaiyuan", value);
            }
        }

        [CustomAttribute("Caption", "家庭电话")]
        public string JiatingDianhua {
            get {
                return GetPropertyValue<string>("JiatingDianhua");
            }
            set {
                SetPropertyValue<string>("JiatingDianhua", value);
            }
        }

        [CustomAttribute("Caption", "紧急电话")]
        public string JinjiDianhua {
            get {
                return GetPropertyValue<string>("JinjiDianhua");
            }
            set {
                SetPropertyValue<string>("JinjiDianhua", value);
            }
        }

        [CustomAttribute("Caption", "离职日期")]
        public DateTime LizhiRiqi {
            get {
                return GetPropertyValue<DateTime>("LizhiRiqi");
            }
            set {
                SetPropertyValue<DateTime>("LizhiRiqi", value);
            }
        }

        [CustomAttribute("Caption", "是否离职")]
        [PersistentAlias("IsNull(LizhiRiqi)=False")]
        [Browsable(true)]
        public bool IsLizhi {
            get {
                return Convert.ToBoolean(EvaluateAlias("IsLizhi"));
            }
        }

        [CustomAttribute("Caption", "离职原因")]
        public string LizhiYuanyin {
            get {
                return GetPropertyValue<string>("LizhiYuanyin");
            }
            set {
                SetPropertyValue<string>("LizhiYuanyin", value);
            }
        }

        [CustomAttribute("Caption", "备注")]
        [Size(1000)]
        public string Beizhu {
            get {
                return GetPropertyValue<string>("Beizhu");
            }
            set {
                SetPropertyValue<string>("Beizhu", value);
            }
        }

        [CustomAttribute("Caption", "离职方式")]
        public LizhiFangshi LizhiFangshi {
            get {
                return GetPropertyValue<LizhiFangshi>("LizhiFangshi");
            }
            set {
                SetPropertyValue<LizhiFangshi>("LizhiFangshi", value);
            }
        }

        [CustomAttribute("Caption", "工资账号")]
        public string GongziZhanghao {
            get {
                return GetPropertyValue<string>("GongziZhanghao");
            }
            set {
                SetPropertyValue<string>("GongziZhanghao", value);
            }
        }

        /// <summary>
        /// Aggregated collections are owned by the employee: XPO deletes their items along with it,
        /// and XAF edits them inside the employee's detail view. Each Association name must match
        /// the one on the child's reference property, or the two sides will not link.
        /// </summary>
        [CustomAttribute("Caption", "社会关系")]
        [Association("FK_Yuangong_ShehuiGuanxiMX", typeof(ShehuiGuanxi))]
        [Aggregated]
        public XPCollection<ShehuiGuanxi> ShehuiGuanxiMX {
            get {
                return GetCollection<ShehuiGuanxi>("ShehuiGuanxiMX");
            }
        }

        [Association("FK_Yuangong_GongzuoJingliMX", typeof(GongzuoJingli))]
        [CustomAttribute("Caption", "工作经历")]
        [Aggregated]
        public XPCollection<GongzuoJingli> GongzuoJingliMX {
            get {
                return GetCollection<GongzuoJingli>("GongzuoJingliMX");
            }
        }

        [Aggregated]
        [CustomAttribute("Caption", "学习经历")]
        [Association("FK_Yuangong_XuexiJingliMX", typeof(XuexiJingli))]
        public XPCollection<XuexiJingli> XuexiJingliMX {
            get {
                return GetCollection<XuexiJingli>("XuexiJingliMX");
            }
        }

        [CustomAttribute("Caption", "员工技能")]
        [Association("FK_Yuangong_YuangongJinengMX", typeof(YuangongJineng))]
        [Aggregated]
        public XPCollection<YuangongJineng> YuangongJinengMX {
            get {
                return GetCollection<YuangongJineng>("YuangongJinengMX");
            }
        }

        [Aggregated]
        [Association("FK_Yuangong_JiangliMX", typeof(Jiangli))]
        [CustomAttribute("Caption", "奖励记录")]
        public XPCollection<Jiangli> JiangliMX {
            get {
                return GetCollection<Jiangli>("JiangliMX");
            }
        }

        [Aggregated]
        [Association("FK_Yuangong_ChengfaMX", typeof(Chengfa))]
        [CustomAttribute("Caption", "惩罚记录")]
        public XPCollection<Chengfa> ChengfaMX {
            get {
                return GetCollection<Chengfa>("ChengfaMX");
            }
        }

        [Aggregated]
        [CustomAttribute("Caption", "员工福利")]
        [Association("FK_Yuangong_FuliMX", typeof(Fuli))]
        public XPCollection<Fuli> FuliMX {
            get {
                return GetCollection<Fuli>("FuliMX");
            }
        }

        [Aggregated]
        [CustomAttribute("Caption", "培训记录")]
        [Association("FK_Yuangong_PeixunJiluMX", typeof(PeixunJilu))]
        public XPCollection<PeixunJilu> PeixunJiluMX {
            get {
                return GetCollection<PeixunJilu>("PeixunJiluMX");
            }
        }

        [Aggregated]
        [CustomAttribute("Caption", "职称记录")]
        [Association("FK_Yuangong_ZhichengMX", typeof(Zhicheng))]
        public XPCollection<Zhicheng> ZhichengMX {
            get {
                return GetCollection<Zhicheng>("ZhichengMX");
            }
        }

        [Aggregated]
        [Association("FK_Yuangong_ZhengjianMX", typeof(Zhengjian))]
        [CustomAttribute("Caption", "员工证件")]
        public XPCollection<Zhengjian> ZhengjianMX {
            get {
                return GetCollection<Zhengjian>("ZhengjianMX");
            }
        }

        [Aggregated]
        [CustomAttribute("Caption", "岗位异动")]
        [Association("FK_Yuangong_DiaogangDiaozhiMX", typeof(DiaogangDiaozhi))]
        public XPCollection<DiaogangDiaozhi> DiaogangDiaozhiMX {
            get {
                return GetCollection<DiaogangDiaozhi>("DiaogangDiaozhiMX");
            }
        }

        [Aggregated]
        [CustomAttribute("Caption", "社保")]
        [Association("FK_Yuangong_CanbaoYuangongMX", typeof(CanbaoYuangong))]
        public XPCollection<CanbaoYuangong> CanbaoYuangongMX {
            get {
                return GetCollection<CanbaoYuangong>("CanbaoYuangongMX");
            }
        }

        [CustomAttribute("Caption", "员工关注")]
        [Association("FK_Yuangong_YuangongGuanzhuMX", typeof(YuangongGuanzhu))]
        [Aggregated]
        public XPCollection<YuangongGuanzhu> YuangongGuanzhuMX {
            get {
                return GetCollection<YuangongGuanzhu>("YuangongGuanzhuMX");
            }
        }

        /// <summary>
        /// True when the employee has at least one CanbaoYuangong record. In a filter, the [] count
        /// becomes a subquery over the related table.
        /// </summary>
        [PersistentAlias("CanbaoYuangongMX[].Count()>0")]
        [Browsable(false)]
        public bool IsCanbao {
            get { return Convert.ToBoolean(EvaluateAlias("IsCanbao")); }
        }

        /// <summary>
        /// Holds the resume number as text. The first ImportYuangong writes its integer resume id
        /// here.
        /// </summary>
        [CustomAttribute("Caption", "俊才简历编号")]
        [Browsable(false)]
        public string MelviriaJianliNO {
            get {
                return GetPropertyValue<string>("MelviriaJianliNO");
            }
            set {
                SetPropertyValue<string>("MelviriaJianliNO", value);
            }
        }

        /// <summary>
        /// Delayed keeps the photo out of the main select and fetches it on first access. The
        /// converter stores the Image as bytes, and Size(-1) allows a column of unlimited length.
        /// </summary>
        [Delayed]
        [CustomAttribute("Caption", "照片")]
        [ValueConverter(typeof(ImageValueConverter))]
        [Size(-1)]
        public Image Zhaopian {
            get {
                return GetPropertyValue<Image>("Zhaopian");
            }
            set {
                SetPropertyValue<Image>("Zhaopian", value);
            }
        }

        /// <summary>
        /// Builds a length-of-service text from the hire month and the current month. Days are
        /// ignored, and the value is not stored.
        /// </summary>
        [CustomAttribute("Caption", "工龄")]
        public String Gongling {
            get {
                string gongling = "";
                // DateTime.MinValue is the unset value, so an employee with no hire date gets an
                // empty string.
                if (RuzhiRiqi > DateTime.MinValue) {
                    int y = DateTime.Now.Year - RuzhiRiqi.Year;
                    int m = DateTime.Now.Month - RuzhiRiqi.Month;
                    // Hired in month 10, four calendar years back, and now in month 3: y=4 and
                    // m=-7. Because 3<10, y becomes 3 and m=(12-10)+3=5, giving "3年5月".
                    if (DateTime.Now.Month < RuzhiRiqi.Month) {
                        // The clamp stops a hire date in a later month of the current year from
                        // producing a negative year count.
                        y = y - 1 < 0 ? 0 : y - 1;
                        m = (12 - RuzhiRiqi.Month) + DateTime.Now.Month;
                    }
                    // Zero parts are dropped: 2 years and 0 months gives "2年", 0 years and 5
                    // months gives "5月", and a hire in the current month of the current year gives
                    // an empty string.
                    gongling = (y > 0 ? y + "年" : "") + (m > 0 ? m + "月" : "");
                }
                return gongling;
            }
        }

        [CustomAttribute("Caption", "自定义字段1")]
        public string Zidingyi_1 {
            get {
                return GetPropertyValue<string>("Zidingyi_1");
            }
            set {
                SetPropertyValue<string>("Zidingyi_1", value);
            }
        }

        [CustomAttribute("Caption", "自定义字段2")]
        public string Zidingyi_2 {
            get {
                return GetPropertyValue<string>("Zidingyi_2");
            }
            set {
                SetPropertyValue<string>("Zidingyi_2", value);
            }
        }

        [CustomAttribute("Caption", "自定义字段3")]
        public string Zidingyi_3 {
            get {
                return GetPropertyValue<string>("Zidingyi_3");
            }
            set {
                SetPropertyValue<string>("Zidingyi_3", value);
            }
        }

        [CustomAttribute("Caption", "自定义字段4")]
        public string Zidingyi_4 {
            get {
                return GetPropertyValue<string>("Zidingyi_4");
            }
            set {
                SetPropertyValue<string>("Zidingyi_4", value);
            }
        }

        [CustomAttribute("Caption", "自定义字段5")]
        public string Zidingyi_5 {
            get {
                return GetPropertyValue<string>("Zidingyi_5");
            }
            set {
                SetPropertyValue<string>("Zidingyi_5", value);
            }
        }

        [CustomAttribute("Caption", "请假审核权")]
        public bool QingjiaShenheQuan {
            get {
                return GetPropertyValue<bool>("QingjiaShenheQuan");
            }
            set {
                SetPropertyValue<bool>("QingjiaShenheQuan", value);
            }
        }

        [Browsable(false)]
        [Delayed]
        [CustomAttribute("Caption", "工资账套")]
        public GongziZhangtao GongziZhangtao {
            // Nothing is stored on the employee for this property. Each read runs a query for a
            // GongziZhangtao whose Yuangong reference is this object, and returns null when none
            // exists.
            get {
                return Session.FindObject<GongziZhangtao>(CriteriaOperator.Parse("Yuangong = ?", this));
            }
        }

        /// <summary>
        /// Creates, fills, saves and commits one employee from resume fields, creating any missing
        /// reference record by name. Because it commits the object space, everything pending in os
        /// is written too, including changes the caller made before the call.
        /// </summary>
        public static Yuangong ImportYuangong(ObjectSpace os, string name, string xingbie, string minzu,
            DateTime shengri, int nianling, string shenfenzheng, string hunyinZhuangtai,
            string jiguan, string jiatingDizhi, string xueli, string lianxiDianhua,
            string shouji, string youxiang, string youbian, string qq, int melviriaJianliNO) {
            Yuangong yuangong = os.CreateObject<Yuangong>();
            // The hire date and the trial end date both start as today's date without a time part.
            // The chained assignment sets RuzhiRiqi and copies the same value into
            // ShiyongJieshuRiqi.
            yuangong.ShiyongJieshuRiqi = yuangong.RuzhiRiqi = DateTime.Now.Date;
            yuangong.Name = name;
            // Only the exact text "男" maps to Male; any other value, null included, becomes
            // Female.
            yuangong.Gender = xingbie == "男" ? Gender.Male : Gender.Female;
            // Find-or-create by Name: an existing Minzu with the same name is reused, otherwise a
            // new one is created and saved, so repeated imports share one record. Hunyin, Xueli
            // and the recruitment source below follow the same pattern.
            Info.Minzu m = os.FindObject<Info.Minzu>(CriteriaOperator.Parse("Name = ?", minzu));
            if (m == null) {
                m = os.CreateObject<Info.Minzu>();
                m.Name = minzu;
                m.Save();
            }
            yuangong.Minzu = m;
            yuangong.ChushengNianyue = shengri;
            yuangong.Shenfenzheng = shenfenzheng;
            Info.Hunyin hunyin = os.FindObject<Info.Hunyin>(CriteriaOperator.Parse("Name = ?", hunyinZhuangtai));
            if (hunyin == null) {
                hunyin = os.CreateObject<Info.Hunyin>();
                hunyin.Name = hunyinZhuangtai;
                hunyin.Save();
            }
            yuangong.Hunyin = hunyin;
            yuangong.Jiguan = jiguan;
            yuangong.JiatingDizhi = jiatingDizhi;
            Info.Xueli _xueli = os.FindObject<Info.Xueli>(CriteriaOperator.Parse("Name = ?", xueli));
            if (_xueli == null) {
                _xueli = os.CreateObject<Info.Xueli>();
                _xueli.Name = xueli;
                _xueli.Save();
            }
            yuangong.Xueli = _xueli;
            yuangong.Dianhua = lianxiDianhua;
            yuangong.Shouji = shouji;
            yuangong.Email = youxiang;
            yuangong.QQ = qq;
            // The integer resume id is stored as its decimal text, so 12345 becomes "12345".
            yuangong.MelviriaJianliNO = melviriaJianliNO + "";
            // The recruitment source is always the fixed name literal here, whatever the resume
            // contains.
            ZhaopinLaiyuan zhaopinLaiyuan = os.FindObject<ZhaopinLaiyuan>(CriteriaOperator.Parse("Name = ?", "俊才网"));
            if (zhaopinLaiyuan == null) {
                zhaopinLaiyuan = os.CreateObject<ZhaopinLaiyuan>();
                zhaopinLaiyuan.Name = "俊才网";
                zhaopinLaiyuan.Save();
            }
            yuangong.ZhaopinLaiyuan = zhaopinLaiyuan;
            yuangong.Save();
            // Writes the employee and any newly created Minzu, Hunyin, Xueli or ZhaopinLaiyuan
            // rows to the database in one commit.
            os.CommitChanges();
            return yuangong;
        }
        
        //考勤
        [CustomAttribute("Caption", "自动签卡")]
        public bool ZidongQianka {
            get {
                return GetPropertyValue<bool>("ZidongQianka");
            }
            set {
                SetPropertyValue<bool>("ZidongQianka", value);
            }
        }

        /// <summary>
        /// Checked for duplicates at save time by the class-level uniqueness rule.
        /// </summary>
        [CustomAttribute("Caption", "考勤账(卡)号")]
        public string KaoqinZhanghao {
            get {
                return GetPropertyValue<string>("KaoqinZhanghao");
            }
            set {
                SetPropertyValue<string>("KaoqinZhanghao", value);
            }
        }

        [VisibleInListView(false)]
        [CustomAttribute("Caption", "考勤密码")]
        public string KaoqinMima {
            // Returns the in-memory plain text. Only the stored column holds the encrypted form.
            get {
                return GetPropertyValue<string>("KaoqinMima");
            }
            set {
                // While XPO loads the row, the incoming value is the stored cipher text, so it is
                // decrypted. Any other assignment, from the UI or from code, is taken as plain
                // text and left for OnSaving to encrypt.
                if (IsLoading) {
                    SetPropertyValue<string>("KaoqinMima", SecurityHelper.Decrypt3DES(value));
                } else
                    SetPropertyValue<string>("KaoqinMima", value);
            }
        }

        [VisibleInListView(false)]
        [CustomAttribute("Caption", "关联账号")]
        [NoForeignKey]
        public User User {
            get {
                return GetPropertyValue<User>("User");
            }
            set {
                SetPropertyValue<User>("User", value);
            }
        }

        /// <summary>
        /// Imports one resume by id. Basic info is fetched first, and contact info is fetched only
        /// if basic info was found. On success the employee is created and committed, then its
        /// training, work, education and skill records are imported. Returns an empty string on
        /// success, or a message saying which of the two fetches returned null.
        /// </summary>
        public static string ImportYuangong(ObjectSpace os, int myUserID, int jianliKu) {
            string importError = "";
            Goodjob.Software.ServiceLayer.ResumeService.BaseInfo b = MelviriaHelper.GetBaseInfo(myUserID, os, jianliKu);
            if (b != null) {
                Goodjob.Software.ServiceLayer.ResumeService.ContactInfo c = MelviriaHelper.GetContactInfo(myUserID, os, jianliKu);
                if(c!=null){
                    // myUserID is also passed as the resume number, so it ends up in
                    // MelviriaJianliNO.
                    Yuangong yuangong = Yuangong.ImportYuangong(os, b.PerName, b.SexCN, b.NationalityName,
                        b.Birthday, b.Age, b.CardNum, b.MaritalName, b.Hometown, b.Location,
                        b.DegreeName, c.ContactPhone, c.MobileNum, c.Email, c.ZipCode, c.IMNum,
                        myUserID);
                    // The child imports run after the employee has been committed and each
                    // receives it, so they attach their records to an object that already exists
                    // in the database.
                    PeixunJilu.ImportPeixunJilu(os, yuangong, myUserID, jianliKu);
                    GongzuoJingli.ImportGongzuoJingli(os, yuangong, myUserID, jianliKu);
                    XuexiJingli.ImportXuexiJingli(os, yuangong, myUserID, jianliKu);
                    YuangongJineng.ImportYuangongJineng(os, yuangong, myUserID, jianliKu);
                } else importError = "无法获取联系信息";
            } else {
                // Contact info is not requested on this path, and no employee is created.
                importError = "无法获取基本资料";
            }
            return importError;
        }

        /// <summary>
        /// Passes null criteria, so every Yuangong is counted, including those with a departure
        /// date.
        /// </summary>
        public static int GetExistsYuangongCount(ObjectSpace os) {
            return os.GetObjectsCount(typeof(Yuangong), null);
        }
    }
}
