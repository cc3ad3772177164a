/*
 * Keeps one résumé entry from the job site together with how it has been handled, and creates such
 * entries through ImportMelviriaJianli. CreatableItem(false) keeps the class out of the UI's New
 * item list. The import fills every field except ChuliJiegou and commits the given ObjectSpace
 * before returning the new row.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace HR.Module.Melviria
{
    // A résumé listed on the job site; HR.Module.Win's model lists it by Leixing.
    [Custom("Caption", "俊才简历")]
    [CreatableItem(false)]
    public class MelviriaJianli : BaseObject
    {
        public MelviriaJianli(Session session) : base(session) { }

        [Custom("Caption", "会员编号")]
        public string NO
        {
            get { return GetPropertyValue<string>("NO"); }
            set { SetPropertyValue<string>("NO", value); }
        }

        /// <summary>
        /// JianliID and JianliKu are plain ints, and nothing here checks that a résumé is imported
        /// only once.
        /// </summary>
        [Custom("Caption", "简历编号")]
        public int JianliID
        {
            get { return GetPropertyValue<int>("JianliID"); }
            set { SetPropertyValue<int>("JianliID", value); }
        }

        [Custom("Caption", "简历类型")]
        public MelviriaJianliLeixing Leixing
        {
            get { return GetPropertyValue<MelviriaJianliLeixing>("Leixing"); }
            set { SetPropertyValue<MelviriaJianliLeixing>("Leixing", value); }
        }

        [Custom("Caption", "应聘职位")]
        public string Zhiwei
        {
            get { return GetPropertyValue<string>("Zhiwei"); }
            set { SetPropertyValue<string>("Zhiwei", value); }
        }

        [Custom("Caption", "简历库")]
        public int JianliKu
        {
            get { return GetPropertyValue<int>("JianliKu"); }
            set { SetPropertyValue<int>("JianliKu", value); }
        }

        /// <summary>
        /// Zhuangtai is an int passed straight through from the caller, not an enum.
        /// </summary>
        [Custom("Caption", "简历状态")]
        public int Zhuangtai
        {
            get { return GetPropertyValue<int>("Zhuangtai"); }
            set { SetPropertyValue<int>("Zhuangtai", value); }
        }

        [Custom("Caption", "处理结果")]
        public MelviriaJianliChuliJiegou ChuliJiegou
        {
            get { return GetPropertyValue<MelviriaJianliChuliJiegou>("ChuliJiegou"); }
            set { SetPropertyValue<MelviriaJianliChuliJiegou>("ChuliJiegou", value); }
        }

        [Custom("Caption", "导入日期")]
        public DateTime DaoruRiqi
        {
            get { return GetPropertyValue<DateTime>("DaoruRiqi"); }
            set { SetPropertyValue<DateTime>("DaoruRiqi", value); }
        }

        /// <summary>
        /// The member number arrives as an int and is stored as its decimal text, so no = 123
        /// becomes NO "123".
        /// </summary>
        public static MelviriaJianli ImportMelviriaJianli(ObjectSpace os, int no, int jianliID, MelviriaJianliLeixing leixing,
            DateTime date, int zhuangtai, string zhiwei, int jianliKu)
        {
            MelviriaJianli jl = os.CreateObject<MelviriaJianli>();
            jl.NO = no.ToString();
            jl.JianliID = jianliID;
            jl.Leixing = leixing;
            // DaoruRiqi is the date the caller passes, not the current time.
            jl.DaoruRiqi = date;
            jl.Zhuangtai = zhuangtai;
            jl.Zhiwei = zhiwei;
            jl.JianliKu = jianliKu;
            // ChuliJiegou is not set, so it keeps the enum's zero value, WeiChuli. CommitChanges
            // also saves anything else pending in os.
            jl.Save();
            os.CommitChanges();
            return jl;
        }
    }
}
