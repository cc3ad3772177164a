/*
 * Keeps a candidate's resume as a persistent record: personal and contact fields, lookup
 * references, a photo, an attached file, and an owned collection of YingpingJilu follow-up records
 * from which the latest contact person and date are derived. Static methods move data between this
 * record and other sources. ImportJianli(os, myUserID, jianliKu) fetches base and contact info
 * through MelviriaHelper and hands it to the long ImportJianli overload, which builds and commits
 * a Jianli, finding or creating its lookup rows by name. ImportToYuangong turns a Jianli into a
 * Yuangong, either through Yuangong.ImportYuangong when a numeric MelviriaJianliNO is set or by
 * copying fields directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Persistent.Base;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;

using HR.Module.Info;
using HR.Module.Renshi;
using Goodjob.Software.ServiceLayer;
using Goodjob.Software.ServiceLayer.ResumeService;
using Goodjob.Software.ServiceLayer.UserService;

namespace HR.Module.Melviria
{
    /// <summary>
    /// 人才储备
    /// </summary>
    [Custom("Caption", "人才储备")]
    [NavigationItem("招聘管理")]
    [DefaultClassOptions]
    public class Jianli : BaseObject
    {
        public Jianli(Session session)
            : base(session)
        {
        }

        [Custom("Caption", "编号")]
        public string NO
        {
            get { return GetPropertyValue<string>("NO"); }
            set { SetPropertyValue<string>("NO", value); }
        }

        [Custom("Caption", "姓名")]
        public string Xingming
        {
            get { return GetPropertyValue<string>("Xingming"); }
            set { SetPropertyValue<string>("Xingming", value); }
        }

        [Custom("Caption", "身份证号码")]
        public string Shenfenzheng
        {
            get { return GetPropertyValue<string>("Shenfenzheng"); }
            set { SetPropertyValue<string>("Shenfenzheng", value); }
        }

        /// <summary>
        /// Stored as an enum value; ImportJianli derives it from the site's text value.
        /// </summary>
        [Custom("Caption", "性别")]
        public Gender Gender
        {
            get { return GetPropertyValue<Gender>("Gender"); }
            set { SetPropertyValue<Gender>("Gender", value); }
        }

        [Custom("Caption", "职称")]
        public JishuZhicheng JishuZhicheng
        {
            get { return GetPropertyValue<JishuZhicheng>("JishuZhicheng"); }
            set { SetPropertyValue<JishuZhicheng>("JishuZhicheng", value); }
        }

        [Custom("Caption", "电话")]
        public string Dianhua
        {
            get { return GetPropertyValue<string>("Dianhua"); }
            set { SetPropertyValue<string>("Dianhua", value); }
        }

        [Custom("Caption", "手机")]
        public string Shouji
        {
            get { return GetPropertyValue<string>("Shouji"); }
            set { SetPropertyValue<string>("Shouji", value); }
        }

        [Custom("Caption", "邮箱账号")]
        public string Youxiang
        {
            get { return GetPropertyValue<string>("Youxiang"); }
            set { SetPropertyValue<string>("Youxiang", value); }
        }

        [Custom("Caption", "ＱＱ号码")]
        public string QQ
        {
            get { return GetPropertyValue<string>("QQ"); }
            set { SetPropertyValue<string>("QQ", value); }
        }

        [Custom("Caption", "应聘岗位")]
        public string YingpinGangwei
        {
            get { return GetPropertyValue<string>("YingpinGangwei"); }
            set { SetPropertyValue<string>("YingpinGangwei", value); }
        }

        [Custom("Caption", "学历")]
        public Xueli Xueli
        {
            get { return GetPropertyValue<Xueli>("Xueli"); }
            set { SetPropertyValue<Xueli>("Xueli", value); }
        }

        [Custom("Caption", "所选专业")]
        public string SuoxuanZhuanye
        {
            get { return GetPropertyValue<string>("SuoxuanZhuanye"); }
            set { SetPropertyValue<string>("SuoxuanZhuanye", value); }
        }

        [Custom("Caption", "毕业院校")]
        public string BiyeYuanxiao
        {
            get { return GetPropertyValue<string>("BiyeYuanxiao"); }
            set { SetPropertyValue<string>("BiyeYuanxiao", value); }
        }

        [Custom("Caption", "最低薪水")]
        public decimal ZuidiXinshui
        {
            get { return GetPropertyValue<decimal>("ZuidiXinshui"); }
            set { SetPropertyValue<decimal>("ZuidiXinshui", value); }
        }

        [Custom("Caption", "最高薪水")]
        public decimal ZuigaoXinshui
        {
            get { return GetPropertyValue<decimal>("ZuigaoXinshui"); }
            set { SetPropertyValue<decimal>("ZuigaoXinshui", value); }
        }

        [Custom("Caption", "婚姻状况")]
        public Hunyin Hunyin
        {
            get { return GetPropertyValue<Hunyin>("Hunyin"); }
            set { SetPropertyValue<Hunyin>("Hunyin", value); }
        }

        [Custom("Caption", "政治面貌")]
        public Mianmao Mianmao
        {
            get { return GetPropertyValue<Mianmao>("Mianmao"); }
            set { SetPropertyValue<Mianmao>("Mianmao", value); }
        }

        [Custom("Caption", "籍贯")]
        public string Jiguan
        {
            get { return GetPropertyValue<string>("Jiguan"); }
            set { SetPropertyValue<string>("Jiguan", value); }
        }

        [Custom("Caption", "民族")]
        public Minzu Minzu
        {
            get { return GetPropertyValue<Minzu>("Minzu"); }
            set { SetPropertyValue<Minzu>("Minzu", value); }
        }

        [Custom("Caption", "招聘渠道")]
        public ZhaopinLaiyuan ZhaopinLaiyuan
        {
            get { return GetPropertyValue<ZhaopinLaiyuan>("ZhaopinLaiyuan"); }
            set { SetPropertyValue<ZhaopinLaiyuan>("ZhaopinLaiyuan", value); }
        }

        /// <summary>
        /// ImageValueConverter stores the Image as binary data, and Size(-1) maps it to an
        /// unlimited-length column. Delayed keeps it out of the initial load, so it is read from
        /// the database only when first accessed.
        /// </summary>
        [Custom("Caption", "照片")]
        [ValueConverter(typeof(ImageValueConverter))]
        [Delayed]
        [Size(-1)]
        public Image Zhaopian
        {
            get { return GetPropertyValue<Image>("Zhaopian"); }
            set { SetPropertyValue<Image>("Zhaopian", value); }
        }

        [Custom("Caption", "备注")]
        public string Beizhu
        {
            get { return GetPropertyValue<string>("Beizhu"); }
            set { SetPropertyValue<string>("Beizhu", value); }
        }

        [Custom("Caption", "应聘状态")]
        public YingpinZhuangtai YingpinZhuangtai
        {
            get { return GetPropertyValue<YingpinZhuangtai>("YingpinZhuangtai"); }
            set { SetPropertyValue<YingpinZhuangtai>("YingpinZhuangtai", value); }
        }

        [Custom("Caption", "招聘计划")]
        public ZhaopinJihua ZhaopinJihua
        {
            get { return GetPropertyValue<ZhaopinJihua>("ZhaopinJihua"); }
            set { SetPropertyValue<ZhaopinJihua>("ZhaopinJihua", value); }
        }

        /// <summary>
        /// Aggregated makes these records part of this Jianli, so XPO deletes them along with it.
        /// The association name must match the one on the YingpingJilu side.
        /// </summary>
        [Custom("Caption", "应聘记录")]
        [Association("FK_Jianli_YingpingJiluMX", typeof(YingpingJilu)), Aggregated]
        public XPCollection<YingpingJilu> YingpingJiluliMX
        {
            get { return GetCollection<YingpingJilu>("YingpingJiluliMX"); }
        }

        [Custom("Caption", "简历附件")]
        public FileData FileData
        {
            get { return GetPropertyValue<FileData>("FileData"); }
            set { SetPropertyValue<FileData>("FileData", value); }
        }

        [Custom("Caption", "是否录用")]
        public bool ShifouLuyong
        {
            get { return GetPropertyValue<bool>("ShifouLuyong"); }
            set { SetPropertyValue<bool>("ShifouLuyong", value); }
        }

        /// <summary>
        /// ImportJianli sets this from an int via ToString, and ImportToYuangong reads it back,
        /// treating only a positive integer string as a link to a site resume. Browsable(false)
        /// hides it from views.
        /// </summary>
        [Custom("Caption", "俊才简历编号")]
        [Browsable(false)]
        public string MelviriaJianliNO
        {
            get { return GetPropertyValue<string>("MelviriaJianliNO"); }
            set { SetPropertyValue<string>("MelviriaJianliNO", value); }
        }

        #region 俊才网，操作记录等信息
        [Custom("Caption", "最新应聘记录")]
        [Browsable(false)]
        public YingpingJilu ZuixinLianxiJilu
        {
            get
            {
                // Sorting is set on the association collection itself, descending by GenzongRiqi,
                // so index 0 holds the latest date. The new order stays on YingpingJiluliMX for
                // anyone else reading it. An empty collection gives null.
                if (YingpingJiluliMX != null && YingpingJiluliMX.Count > 0)
                {
                    ///根据客户联系日期，找寻最近的一次
                    YingpingJiluliMX.Sorting = new SortingCollection(new SortProperty("GenzongRiqi", DevExpress.Xpo.DB.SortingDirection.Descending));
                    return YingpingJiluliMX[0];
                }
                else
                    return null;
            } 
        }

        [Custom("Caption", "最后联系人")]
        [Browsable(false)]
        public string ZuixinLianxiRen
        {
            get
            {
                // Returns an empty string, not null, when there is no latest record or that record
                // has no GenzongYuangong.
                string nm = "";
                if (this.ZuixinLianxiJilu != null && this.ZuixinLianxiJilu.GenzongYuangong != null)
                    nm = this.ZuixinLianxiJilu.GenzongYuangong.Name;
                return nm;
            }
        }

        [Custom("Caption", "最后联系日期")]
        [Browsable(false)]
        public DateTime ZuixinLianxiRiqi
        {
            get
            {
                // DateTime can't be null, so DateTime.MinValue is returned when there are no
                // follow-up records.
                DateTime dt = DateTime.MinValue;
                if (this.ZuixinLianxiJilu != null)
                    dt = this.ZuixinLianxiJilu.GenzongRiqi;
                return dt;
            }
        }
     
        #endregion

        #region 俊才网，简历库
        /// <summary>
        /// Filled from the jianliKu argument of the import methods, which also pass the same value
        /// on to MelviriaHelper and Yuangong.ImportYuangong.
        /// </summary>
        [Custom("Caption", "简历库")]
        [Browsable(false)]
        public int JianliKu
        {
            get
            {
                return GetPropertyValue<int>("JianliKu");
            }
            set
            {
                SetPropertyValue<int>("JianliKu", value);
            }
        }
        #endregion

        #region 俊才网，导入静态方法

        /// <summary>
        /// 转化为员工
        /// </summary>
        /// <returns>若失败，返回错误信息</returns>
        public static string ImportToYuangong(Jianli jl, ObjectSpace objectSpace,int jianliKu)
        {
            // Stays empty unless Yuangong.ImportYuangong returns a message. The direct-copy
            // branch, and any number that fails the checks, return an empty string.
            string error = "";

            // 1、俊才网简历
            int melviriaJianliNO = -1;
            // A non-empty MelviriaJianliNO routes to the site import, and only a null or empty one
            // copies fields locally. For example, "123" imports resume 123, while "abc" or "0"
            // fail the checks below and nothing is created.
            if (!string.IsNullOrEmpty(jl.MelviriaJianliNO))
            {
                if (int.TryParse(jl.MelviriaJianliNO ?? "", out melviriaJianliNO))
                {
                    if (melviriaJianliNO > 0)
                    {
                        // Convert.ToInt32 parses the same string TryParse already accepted, so the
                        // number passed equals melviriaJianliNO. The message that comes back
                        // becomes this method's result.
                        error = Yuangong.ImportYuangong(objectSpace, Convert.ToInt32(jl.MelviriaJianliNO), jianliKu);                        
                    }
                }
            }
            else
            {
                // The Yuangong is created in objectSpace, and each referenced lookup is fetched
                // with GetObject, so the employee points at objects from that object space.
                Yuangong yg= objectSpace.CreateObject<Yuangong>();
                yg.Xuexiao = jl.BiyeYuanxiao;
                yg.Dianhua = jl.Dianhua;
                yg.Gender = jl.Gender;
                yg.Hunyin = objectSpace.GetObject<Hunyin>(jl.Hunyin);
                yg.Jiguan = jl.Jiguan;
                yg.JishuZhicheng = objectSpace.GetObject<JishuZhicheng>(jl.JishuZhicheng);
                yg.ZhaopinLaiyuan = objectSpace.GetObject<ZhaopinLaiyuan>(jl.ZhaopinLaiyuan);
                yg.Mianmao = objectSpace.GetObject<Mianmao>(jl.Mianmao);
                yg.Minzu = objectSpace.GetObject<Info.Minzu>(jl.Minzu);
                yg.QQ = jl.QQ;
                yg.Shenfenzheng = jl.Shenfenzheng;
                yg.Shouji = jl.Shouji;
                yg.Zhuanye = jl.SuoxuanZhuanye;
                yg.Name = jl.Xingming;
                yg.Xueli = objectSpace.GetObject<Xueli>(jl.Xueli);
                yg.Email = jl.Youxiang;
                yg.Zhaopian = jl.Zhaopian;
                // The hire date and the probation end date are both set to today's date, with the
                // time part stripped.
                yg.RuzhiRiqi = DateTime.Now.Date;
                yg.ShiyongJieshuRiqi = DateTime.Now.Date;
                // Only Save is called; unlike ImportJianli, this method calls no CommitChanges.
                yg.Save();
            }
            return error;
        }

        /// <summary>
        /// 导入俊才人才
        /// </summary>
        public static Jianli ImportJianli(ObjectSpace os, string name, string xingbie, string minzu, DateTime shengri, int nianling,
            string shenfenzheng, string hunyinZhuangtai, string jiguan, string jiatingDizhi, string xueli, string lianxiDianhua,
            string shouji, string youxiang, string youbian, string qq, int melviriaJianliNO, int jianliKu)
        {
            // Each call creates a new Jianli; nothing here looks for an existing one with the same
            // melviriaJianliNO.
            Jianli jl = os.CreateObject<Jianli>();

            jl.Xingming = name;
            // Only the exact string "男" gives Male; any other value, null included, gives Female.
            jl.Gender = (xingbie == "男" ? Renshi.Gender.Male : Renshi.Gender.Female);

            // Find-or-create: a lookup row with exactly this Name is reused, otherwise a new one
            // is created and saved in os. The same pattern follows for Hunyin, Xueli and the
            // recruitment channel, so two imports with the same minzu text share one Minzu row.
            Minzu mz = os.FindObject<Minzu>(CriteriaOperator.Parse("Name = ?", minzu));
            if (mz == null)
            {
                mz = os.CreateObject<Minzu>();
                mz.Name = minzu;
                mz.Save();
            }
            jl.Minzu = mz;

            jl.Shenfenzheng = shenfenzheng;

            Hunyin hy = os.FindObject<Hunyin>(CriteriaOperator.Parse("Name = ?", hunyinZhuangtai));
            if (hy == null)
            {
                hy = os.CreateObject<Hunyin>();
                hy.Name = hunyinZhuangtai;
                hy.Save();
            }
            jl.Hunyin = hy;

            jl.Jiguan = jiguan;
            Xueli xl = os.FindObject<Xueli>(CriteriaOperator.Parse("Name = ?", xueli));
            if (xl == null)
            {
                xl = os.CreateObject<Xueli>();
                xl.Name = xueli;
                xl.Save();
            }
            jl.Xueli = xl;

            jl.Dianhua = lianxiDianhua;
            jl.Shouji = shouji;
            jl.Youxiang = youxiang;
            jl.QQ = qq;

            // Stored as text. ImportToYuangong parses it back, and only values above zero lead to
            // Yuangong.ImportYuangong.
            jl.MelviriaJianliNO = melviriaJianliNO.ToString();

            // The channel is always looked up by this fixed name, and is created on the first
            // import if it is missing.
            ZhaopinLaiyuan zpqd = os.FindObject<ZhaopinLaiyuan>(CriteriaOperator.Parse("Name = ?", "俊才网"));
            if (zpqd == null)
            {
                zpqd = os.CreateObject<ZhaopinLaiyuan>();
                zpqd.Name = "俊才网";
                zpqd.Save();
            }
            jl.ZhaopinLaiyuan = zpqd;


            jl.JianliKu = jianliKu;

            jl.Save();
            // A single CommitChanges persists the Jianli together with any lookup rows created
            // above.
            os.CommitChanges();
            return jl;
        }

        /// <summary>
        /// 从俊才导入简历
        /// </summary>
        /// <returns>成功返回""</returns>
        public static string ImportJianli(ObjectSpace os, int myUserID,int jianliKu)
        {
            string error = "";

            // Contact info is requested only after base info arrives. If either comes back null,
            // the import ends with a message and nothing is created.
            BaseInfo baseInfo = MelviriaHelper.GetBaseInfo(myUserID,os,jianliKu);
            if (baseInfo != null)
            {
                ContactInfo contactInfo = MelviriaHelper.GetContactInfo(myUserID,os,jianliKu);
                if (contactInfo != null)
                {
                    // myUserID goes in as melviriaJianliNO, so the new record's MelviriaJianliNO
                    // is that ID. The returned Jianli is discarded, and success is signalled by
                    // the empty error string.
                    Jianli.ImportJianli(os, baseInfo.PerName, baseInfo.SexCN, baseInfo.NationalityName, baseInfo.Birthday, baseInfo.Age,
                        baseInfo.CardNum, baseInfo.MaritalName, baseInfo.Hometown, baseInfo.Location, baseInfo.DegreeName, contactInfo.ContactPhone, contactInfo.MobileNum,
                        contactInfo.Email, contactInfo.ZipCode, contactInfo.IMNum, myUserID, jianliKu);
                }
                else
                    error = "无法获取联系信息";
            }
            else
            {
                error="无法获取基本资料";
            }
            return error;

        }
        #endregion
    }
}
