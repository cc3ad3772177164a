/*
 * A persisted XPO education-history record, linked to a Yuangong through
 * FK_Yuangong_XuexiJingliMX, together with two static import routines. The list overload fetches
 * entries from MelviriaHelper.GetEducationInfoList and passes each one to the single-record
 * overload. That overload finds or creates the matching Xueli by name and commits the object space
 * on every call. While looping, the list overload tracks the entry with the latest end date and
 * afterwards copies its school, end date and speciality onto the employee.
 */
using System;
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.Xpo.DB;
using DevExpress.Persistent.BaseImpl;
using HR.Module.Info;
namespace HR.Module.Melviria
{
	[NavigationItem("招聘管理")]
	[DevExpress.Xpo.DisplayName("学习经历"), DefaultClassOptions]
	public class XuexiJingli : BaseObject
    {
        public XuexiJingli(Session session)
            : base(session)
        {
        }
        [DevExpress.Xpo.DisplayName("员工姓名"), Association("FK_Yuangong_XuexiJingliMX")]
        public Renshi.Yuangong Yuangong
        {
            get { return GetPropertyValue<Renshi.Yuangong>("Yuangong"); }
            set { SetPropertyValue<Renshi.Yuangong>("Yuangong", value); }
        }
        [DevExpress.Xpo.DisplayName("培养方式")]
        public PeiyangFangshi PeiyangFangshi
        {
            get { return GetPropertyValue<PeiyangFangshi>("PeiyangFangshi"); }
            set { SetPropertyValue<PeiyangFangshi>("PeiyangFangshi", value); }
        }

        [DevExpress.Xpo.DisplayName("开始日期")]
        public DateTime KaishiRiqi
        {
            get { return GetPropertyValue<DateTime>("KaishiRiqi"); }
            set { SetPropertyValue<DateTime>("KaishiRiqi", value); }
        }
        [DevExpress.Xpo.DisplayName("结束日期")]
        public DateTime JieshuRiqi
        {
            get { return GetPropertyValue<DateTime>("JieshuRiqi"); }
            set { SetPropertyValue<DateTime>("JieshuRiqi", value); }
        }
        [DevExpress.Xpo.DisplayName("学校")]
        public string Xuexiao
        {
            get { return GetPropertyValue<string>("Xuexiao"); }
            set { SetPropertyValue<string>("Xuexiao", value); }
        }
        [DevExpress.Xpo.DisplayName("专业课程")]
        public string ZhuanyeKecheng
        {
            get { return GetPropertyValue<string>("ZhuanyeKecheng"); }
            set { SetPropertyValue<string>("ZhuanyeKecheng", value); }
        }
        [DevExpress.Xpo.DisplayName("学制")]
        public string Xuezhi
        {
            get { return GetPropertyValue<string>("Xuezhi"); }
            set { SetPropertyValue<string>("Xuezhi", value); }
        }
        [DevExpress.Xpo.DisplayName("学历")]
        public Xueli Xueli
        {
            get { return GetPropertyValue<Xueli>("Xueli"); }
            set { SetPropertyValue<Xueli>("Xueli", value); }
        }
        [DevExpress.Xpo.DisplayName("学历证号")]
        public string XueliZhenghao
        {
            get { return GetPropertyValue<string>("XueliZhenghao"); }
            set { SetPropertyValue<string>("XueliZhenghao", value); }
        }
        [DevExpress.Xpo.DisplayName("外语")]
        public WaiyuYuzhong Waiyu
        {
            get { return GetPropertyValue<WaiyuYuzhong>("Waiyu"); }
            set { SetPropertyValue<WaiyuYuzhong>("Waiyu", value); }
        }
        [DevExpress.Xpo.DisplayName("外语成绩")]
        public WaiyuChengji WaiyuChengji
        {
            get { return GetPropertyValue<WaiyuChengji>("WaiyuChengji"); }
            set { SetPropertyValue<WaiyuChengji>("WaiyuChengji", value); }
        }
        [DevExpress.Xpo.DisplayName("第二外语")]
        public WaiyuYuzhong DierWaiyu
        {
            get { return GetPropertyValue<WaiyuYuzhong>("DierWaiyu"); }
            set { SetPropertyValue<WaiyuYuzhong>("DierWaiyu", value); }
        }
        [DevExpress.Xpo.DisplayName("二外成绩")]
        public WaiyuChengji ErwaiChengji
        {
            get { return GetPropertyValue<WaiyuChengji>("ErwaiChengji"); }
            set { SetPropertyValue<WaiyuChengji>("ErwaiChengji", value); }
        }
        [DevExpress.Xpo.DisplayName("是否最高学历")]
        public bool ZuigaoXueli
        {
            get { return GetPropertyValue<bool>("ZuigaoXueli"); }
            set { SetPropertyValue<bool>("ZuigaoXueli", value); }
        }

        /// <summary>
        /// Size(500) widens the column beyond the XPO default string length of 100 characters; the
        /// same applies to Beizhu below.
        /// </summary>
        [DevExpress.Xpo.DisplayName("描述"), DevExpress.Xpo.Size(500)]
        public string Miaoshu
        {
            get { return GetPropertyValue<string>("Miaoshu"); }
            set { SetPropertyValue<string>("Miaoshu", value); }
        }
        [DevExpress.Xpo.DisplayName("备注"), DevExpress.Xpo.Size(500)]
        public string Beizhu
        {
            get { return GetPropertyValue<string>("Beizhu"); }
            set { SetPropertyValue<string>("Beizhu", value); }
        }
        /// <summary>
        /// The method sets only the fields passed in. PeiyangFangshi, Xuezhi, the language fields
        /// and ZuigaoXueli keep their defaults: null, or false for the bool.
        /// </summary>
        public static void ImportXuexiJingli(ObjectSpace os, Renshi.Yuangong yg, DateTime kaishiRiqi, DateTime jieshuRiqi, string xuexiao, string zhuanye, string xueliZhenghao, string xueli, string miaoshu)
        {
            XuexiJingli obj = os.CreateObject<XuexiJingli>();
            obj.Yuangong = yg;
            obj.KaishiRiqi = kaishiRiqi;
            obj.JieshuRiqi = jieshuRiqi;
            obj.Xuexiao = xuexiao;
            obj.ZhuanyeKecheng = zhuanye;

            obj.XueliZhenghao = xueliZhenghao;

            // The Name match is exact and parameterized. A missing name creates a new Xueli, and
            // later imports with the same text reuse it instead of adding duplicates.
            Xueli xl = os.FindObject<Xueli>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Name = ?", xueli));
            if (xl == null)
            {
                xl = os.CreateObject<Xueli>();
                xl.Name = xueli;
                // Save only marks the new Xueli for saving; it is written together with the record
                // by the commit below.
                xl.Save();
            }
            obj.Xueli = xl;
            obj.Miaoshu = miaoshu;
            obj.Save();
            // Committing inside every call persists each record on its own. If a later entry
            // fails, the records committed before it stay in the database.
            os.CommitChanges();
        }
        /// <summary>
        /// If the helper returns null or an empty list, no records are created and the employee is
        /// left unchanged.
        /// </summary>
        public static void ImportXuexiJingli(ObjectSpace os, Renshi.Yuangong yg, int myUserID, int jianliKu)
        {
            var eis = MelviriaHelper.GetEducationInfoList(myUserID, os, jianliKu);
            if (eis != null && eis.Count > 0)
            {
                // Starting at MinValue means the first entry with a parseable end date always
                // becomes the current latest.
                DateTime bydatemax = DateTime.MinValue;
                string xuexiaomax = "";
                string zhuanyemax = "";
                foreach (var ei in eis)
                {
                    // An entry whose EndDateName equals this marker counts as ongoing and takes
                    // over as latest unconditionally, dated today. For example, if one entry ended
                    // last year and a later entry is ongoing, the ongoing one wins. An ongoing
                    // entry also replaces a dated entry that comes before it in the list.
                    if (ei.EndDateName == "至今")
                    {
                        zhuanyemax = ei.Speciality;
                        xuexiaomax = ei.SchoolName;
                        bydatemax = DateTime.Now.Date;
                    }
                    else
                    {
                        // Convert.ToDateTime throws on text it cannot parse and returns MinValue
                        // for null. Because the comparison is strict, a tie keeps the earlier
                        // entry in list order.
                        DateTime bydate = Convert.ToDateTime(ei.EndDate);
                        if (bydate > bydatemax)
                        {
                            zhuanyemax = ei.Speciality;
                            xuexiaomax = ei.SchoolName;
                            bydatemax = bydate;
                        }
                    }
                    // The bare rethrow keeps the original stack trace. A failing entry stops the
                    // loop, so the employee fields below are never updated.
                    try
                    {
                        // For ongoing entries the stored end date is DateTime.Now with its time
                        // part, while the employee below gets Now.Date.
                        Melviria.XuexiJingli.ImportXuexiJingli(os, yg
                            , Convert.ToDateTime(ei.BeginDate), ei.EndDateName == "至今" ? DateTime.Now : Convert.ToDateTime(ei.EndDate)
                            , ei.SchoolName, ei.Speciality
                            , ei.Certificate, ei.DegreeName, ei.SpecialityMemo
                        );
                    }
                    catch { throw; }
                }
                // These values come from the entry chosen as latest during the loop.
                yg.Xuexiao = xuexiaomax;
                yg.BiyeRiqi = bydatemax;
                yg.Zhuanye = zhuanyemax;
                // Save only marks the employee for saving. No commit follows in this method, so
                // these fields are persisted by the caller's next commit on this object space.
                yg.Save();
            }
        }
    }
}
