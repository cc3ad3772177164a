/*
 * Persistent labour-contract record that numbers itself. A new contract gets the next HT number
 * for the current day and takes now as its signing and start dates. On save it is renumbered if
 * that number has been taken meanwhile, and with GengxinYuangong set its start and termination
 * dates are copied onto the employee. Each edit of JieshuRiqi is mirrored into ZhongzhiRiqi, and
 * the end date is greyed out in the detail view while QixianLeixing equals 2.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.Persistent.BaseImpl;
using DevExpress.ExpressApp.ConditionalEditorState;

namespace HR.Module.Renshi
{
    [DefaultClassOptions]
    [CustomAttribute("Caption", "劳动合同")]
    [EditorStateRule("Disabled_JieshuRiqi", "JieshuRiqi", DevExpress.ExpressApp.ConditionalEditorState.EditorState.Disabled, "QixianLeixing = 2", ViewType.DetailView)]
    public class Hetong : BaseObject
    {
        public Hetong(Session session)
            : base(session)
        {
        }

       /// <summary>
       /// Runs only for new objects, so loaded contracts keep their stored number and dates;
       /// signing and start dates share one DateTime.Now reading, time of day included.
       /// </summary>
       public override void AfterConstruction()
        {
            base.AfterConstruction();
            NO = GetNextNumber();
            QiandingRiqi = KaishiRiqi = DateTime.Now;
        }

       protected override void OnSaving()
       {
           base.OnSaving();

           // A contract saved from another view, or by another user, since this one was numbered
           // may hold its number: it takes the next free one.
           if (Session.IsNewObject(this) && Session.FindObject<Hetong>(CriteriaOperator.Parse("NO = ?", NO)) != null)
           {
               NO = GetNextNumber();
           }

           // Copies both dates on every save while the flag is on, so dates edited directly on the
           // employee are overwritten by the contract's.
           if (GengxinYuangong && this.Yuangong != null)
           {
               this.Yuangong.HetongKaishi = KaishiRiqi;
               this.Yuangong.HetongZhongzhi = ZhongzhiRiqi;
           }

       }

       /// <summary>
       /// A number is HT, an eight-digit yyyyMMdd day, then a running count. The highest match
       /// among saved contracts and unsaved ones of this session wins by ordinal comparison, and
       /// stripping HT leaves digits that are parsed and incremented, so HT{day}0041 gives
       /// HT{day}0042. With no match, the count starts at 0001.
       /// </summary>
       public string GetNextNumber()
       {
           string pre = "HT";
           string nextNO = "";

           var day = DateTime.Now.ToString("yyyyMMdd");

           var likeStr = pre + day + "%";

           // string.Concat turns a null Max, meaning no saved match, into an empty string, which
           // the check below treats as no number yet.
           var maxNO = string.Concat(Session.Evaluate<Hetong>(CriteriaOperator.Parse("Max([NO])"), CriteriaOperator.Parse("[NO] LIKE ?", likeStr)));
           // Contracts of this unit of work that aren't saved yet hold their numbers too.
           foreach (Hetong hetong in new XPCollection<Hetong>(PersistentCriteriaEvaluationBehavior.InTransaction, Session, CriteriaOperator.Parse("[NO] LIKE ?", likeStr)))
           {
               if (string.CompareOrdinal(hetong.NO, maxNO) > 0) maxNO = hetong.NO;
           }

           if (maxNO == "")
           {
               nextNO = day + "0001";
           }
           else
           {
               // The day and count are incremented as one Int64; the count's leading zeros survive
               // because the year digits in front never start with zero.
               nextNO = (Convert.ToInt64(maxNO.Replace(pre, "")) + 1).ToString();
           }

           return pre + nextNO;
       }

       [CustomAttribute("Caption", "合同编号")]
       public string NO
       {
           get { return GetPropertyValue<string>("NO"); }
           set { SetPropertyValue<string>("NO", value); }
       }

       [CustomAttribute("Caption", "员工姓名")]
       [RuleRequiredField("Required_Hetong_Yuangong", DefaultContexts.Save, "请选择员工")]
       [DataSourceCriteria("IsWeiQianHetong = true")]
       public Yuangong Yuangong
       {
           get { return GetPropertyValue<Yuangong>("Yuangong"); }
           set { SetPropertyValue<Yuangong>("Yuangong",value); }
       }

       [CustomAttribute("Caption", "期限类型")]
       public QixianLeixing QixianLeixing
       {
           get { return GetPropertyValue<QixianLeixing>("QixianLeixing"); }
           set { SetPropertyValue<QixianLeixing>("QixianLeixing", value); }
       }

       [CustomAttribute("Caption", "签订日期")]
       public DateTime QiandingRiqi
       {
           get { return GetPropertyValue<DateTime>("QiandingRiqi"); }
           set { SetPropertyValue<DateTime>("QiandingRiqi", value); }
       }

       [RuleRequiredField("Required_Hetong_KaishiRiqi", DefaultContexts.Save, "请输入合同开始日期")]
       [CustomAttribute("Caption", "合同开始")]
       public DateTime KaishiRiqi
       {
           get { return GetPropertyValue<DateTime>("KaishiRiqi"); }
           set { SetPropertyValue<DateTime>("KaishiRiqi", value); }
       }

       [CustomAttribute("Caption", "合同结束")]
       public DateTime JieshuRiqi
       {
           get { return GetPropertyValue<DateTime>("JieshuRiqi"); }
           set {

               // Skipped while loading, so a stored termination date that differs from the end
               // date survives a reload; every later edit of the end date overwrites it.
               if (!IsLoading)
               {
                   SetPropertyValue<DateTime>("ZhongzhiRiqi", value);
               }

               SetPropertyValue<DateTime>("JieshuRiqi", value); 
           }
       }

       [CustomAttribute("Caption", "合同状态")]
       public HR.Module.Info.XieYiZhuangtai XieYiZhuangtai
       {
           get { return GetPropertyValue<HR.Module.Info.XieYiZhuangtai>("XieYiZhuangtai"); }
           set { SetPropertyValue<HR.Module.Info.XieYiZhuangtai>("XieYiZhuangtai", value); }
       }

       [CustomAttribute("Caption", "合同年限")]
       public int HetongNianxian 
       {
           get { return GetPropertyValue<int>("HetongNianxian"); }
           set { SetPropertyValue<int>("HetongNianxian", value); }
       }


       [CustomAttribute("Caption", "终止日期")]
       public DateTime ZhongzhiRiqi
       {
           get { return GetPropertyValue<DateTime>("ZhongzhiRiqi"); }
           set { SetPropertyValue<DateTime>("ZhongzhiRiqi", value); }
       }

       [CustomAttribute("Caption", "自动更新员工资料")]
       public bool GengxinYuangong
       {
           get { return GetPropertyValue<bool>("GengxinYuangong"); }
           set { SetPropertyValue<bool>("GengxinYuangong", value); }
       }


       [CustomAttribute("Caption", "终止原因")]
       public string ZhongzhiYuanyin
       {
           get { return GetPropertyValue<string>("ZhongzhiYuanyin"); }
           set { SetPropertyValue<string>("ZhongzhiYuanyin", value); }
       }

       [CustomAttribute("Caption", "备注信息")]
       public string Beizhu
       {
           get { return GetPropertyValue<string>("Beizhu"); }
           set { SetPropertyValue<string>("Beizhu", value); }
       }

       /// <summary>
       /// Kept in a private field rather than XPO's property store, so OnChanged is raised by hand
       /// to send the change notification.
       /// </summary>
       private FileData _DocData;

       [CustomAttribute("Caption", "附件")]
       public FileData DocData
       {
           get { return _DocData; }
           set { _DocData = value; OnChanged("DocData"); }
       }

    }
}
