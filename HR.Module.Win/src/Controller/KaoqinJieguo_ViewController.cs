/*
 * Builds daily attendance results for employees from their PaibanBanduan schedule,
 * DiaobanTiaoxiuBanduan segments, QiankaJilu and Buqian punches and approved Qingjia records. The
 * compute action takes a date range and a set of employees from a dialog, deletes their existing
 * results in that range and calls JisuanYuangongKaoqinJieguo for each employee. The recompute
 * action calls it for one result's single day and passes that result in to be refilled. The
 * calculation copies segments into unsaved JisuanKaoqinBanduan objects, groups them by work day,
 * and writes one KaoqinJieguo per day with one KaoqinJieguoItem per segment. For each day it first
 * syncs automatic punches through ZidongQianka, then picks clock-in and clock-out and derives
 * lateness, early leave, leave, overtime and absence with break time removed. The os and
 * kaoqinShezhi fields are set by each action before the calculation reads them.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using HR.Module.Kaoqin;
using HR.Module.Info;
using DevExpress.Xpo;
using HR.Module.Win.Forms;
using HR.Module.Renshi;
using DevExpress.Xpo.DB;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data.Filtering;

namespace HR.Module.Win.Controller
{
    public partial class KaoqinJieguo_ViewController : ViewController
    {
        /// <summary>
        /// Object space set by whichever action runs; the calculation reads schedules, punches and
        /// leave through it and its Session, while results are written through a separate space.
        /// </summary>
        ObjectSpace os = null;
        /// <summary>
        /// Settings object looked up by each action before calculating; it is null when none
        /// exists, and then the threshold part of the absence rule is skipped.
        /// </summary>
        KaoqinShezhi kaoqinShezhi = null;
        /// <summary>
        /// Oids of automatic QiankaJilu records to keep. ZidongQianka replaces it with a new list
        /// on every call and IsExistsSameZidongQianka adds to it, so it holds data only for the day
        /// being prepared.
        /// </summary>
        List<Guid> doNotDeleteZidongQiankas = null;

        //声明控制器和组件
        public KaoqinJieguo_ViewController()
        {
            // InitializeComponent creates the container and both actions and hooks their Execute
            // handlers, so it has to run before RegisterActions hands that container's actions to
            // the controller.
            InitializeComponent();
            // Target required Views (via the TargetXXX properties) and create their Actions.
            RegisterActions(components);
        }

        //计算考勤结果
        private void JisuanKaoqinJieguo_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            //声明窗口
            xfrm_JisuanKaoqinJieguo f = new xfrm_JisuanKaoqinJieguo();
            f.xafApplication = this.Application;//在窗口上引用xafApplication
            // ShowDialog blocks until the dialog closes. An object space is created whatever the
            // result, but dates and employees are read and processed only on OK.
            System.Windows.Forms.DialogResult dialogResult = f.ShowDialog();//显示设数据的窗口
            //声明数据空间
            os = this.Application.CreateObjectSpace();
            //如果对话框结果=OK
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                //声明开始日期
                DateTime beginDate = f.date_BeginDate.DateTime.Date;
                //声明结束日期
                DateTime endDate = f.date_EndDate.DateTime.Date;

                //声明考勤设置
                kaoqinShezhi = os.FindObject<KaoqinShezhi>(null);//指代考勤设置

                //声明员工操作集=NUL
                IList<Yuangong> yuangongs = null;//声明员工集
                //如果计算所选部门=True 并且 树列表的选择<>空 并且 树列表的选择记数>0
                if (f.chk_JisuanBumen.Checked && f.treeList1.Selection != null && f.treeList1.Selection.Count > 0)
                {
                    //声明部门Id=树列表的选择[0].获取值("Oid")，定义一个与Oid类型相同的变量。
                    object bumenId = f.treeList1.Selection[0].GetValue("Oid");
                    //如果部门=总体人员
                    if ((Guid)bumenId == f.totalBumenId)
                    {
                        //员工操作集=数据空间.获取对象<员工>(空)
                        yuangongs = os.GetObjects<Yuangong>(null);
                    }
                    //否则
                    else
                    {
                        //声明部门操作=数据空间.声明对象通过键<部门>(部门Id)
                        Bumen bumen = os.GetObjectByKey<Bumen>(bumenId);
                        //如果部门 不为空
                        if (bumen != null)
                        {
                            //员工集 = 部门.取员工们
                            yuangongs = bumen.Yuangongs;
                        }
                    }
                }
                //声明GridView=f.grid.视图[0]作为视图网格
                GridView gridView = f.grid.Views[0] as GridView;
                //如果计算所选部门 不为True
                if (!f.chk_JisuanBumen.Checked)
                {
                    //如果GridView.所选数据乎记数>0
                    if (gridView.SelectedRowsCount > 0)
                    {
                        // Without the department box, employees come from the grid's selected
                        // rows: each selected row handle is read for its Oid and resolved in os,
                        // and rows whose Oid or employee is null are skipped. If the box is
                        // checked but the tree has no selection, yuangongs stays null and no
                        // employee is processed.
                        yuangongs = new List<Yuangong>();

                        for (int i = 0; i < gridView.SelectedRowsCount; i++)
                        {
                            //声明行n=GridView.获取所选数据行[n属于0...]
                            int n = gridView.GetSelectedRows()[i];
                            //声明onj值Oid=行n.获取数据行单元格("Oid")
                            object objValueOid = gridView.GetRowCellValue(n, "Oid");
                            //如果值Oid不为空
                            if (objValueOid != null)
                            {
                                //声明员工=声明数据空间.声明对象通过（值Oid）
                                Yuangong yuangong = os.GetObjectByKey<Yuangong>(objValueOid);
                                //如果员工不为NUll
                                if (yuangong != null)
                                {
                                    yuangongs.Add(yuangong);
                                }
                            }
                        }
                    }
                }
                
                
                //如果员工集操作不为null
                if (yuangongs != null && yuangongs.Count > 0)
                {
                    //循环员工操作集中员工
                    foreach (Yuangong yuangong in yuangongs)
                    {
                        // Existing results for this employee in the range are deleted and
                        // committed before recalculating, so a rerun replaces them. The upper
                        // bound is exclusive and one day past endDate, so a range of 1 to 31 March
                        // matches GongzuoRi values up to the end of 31 March.
                        XPCollection<KaoqinJieguo> ownerKaoqinJieguos = new XPCollection<KaoqinJieguo>(os.Session, CriteriaOperator.Parse("Yuangong = ? AND GongzuoRi >= ? AND GongzuoRi < ?", yuangong, beginDate, endDate.AddDays(1)));
                        os.Delete(ownerKaoqinJieguos);
                        os.CommitChanges();
                        // Passing null as the result makes the calculation create a fresh
                        // KaoqinJieguo for each work day.
                        this.JisuanYuangongKaoqinJieguo(os, yuangong, beginDate, endDate, null);
                    }
                }
                //刷新该数据空间和视图 --显示 
                this.ObjectSpace.Refresh();
                // The results were committed through other object spaces, so the controller's own
                // space and the view are both refreshed to show them in the list.
                this.View.Refresh();
                XtraMessageBox.Show("已成功计算考勤结果！", "温馨提示");
            }
        }
        /// <summary>
        /// 计算员工考勤结果
        /// </summary>
        /// <param name="os"></param>
        /// <param name="yg"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="kqJieguo"></param>
        private void JisuanYuangongKaoqinJieguo(ObjectSpace os, Yuangong yg, DateTime beginDate,DateTime endDate, KaoqinJieguo kqJieguo)
        {
            //班段
            IList<PaibanBanduan> paibanBanduans = os.GetObjects<PaibanBanduan>(CriteriaOperator.Parse("Paiban.Yuangong = ? AND Paiban.Gongzuori >= ? AND Paiban.Gongzuori < ?", yg, beginDate.Date, endDate.Date.AddDays(1)));

            //调班调休单
            IList<DiaobanTiaoxiuBanduan> diaobanTiaoxiuBanduans = os.GetObjects<DiaobanTiaoxiuBanduan>(CriteriaOperator.Parse(@"
DiaobanTiaoxiuItem.DiaobanTiaoxiu.Yuangong = ? 
AND ((DiaobanTiaoxiuItem.YuanRiqi >= ? AND DiaobanTiaoxiuItem.YuanRiqi < ?) OR (DiaobanTiaoxiuItem.XinRiqi >= ? AND DiaobanTiaoxiuItem.XinRiqi < ?))", yg, beginDate, endDate.AddDays(1), beginDate, endDate.AddDays(1)));
            //日期集，作为限制计算的临时集合
            List<DateTime> dates = new List<DateTime>();
            //调休日期集，适用于*不用上班了*的调班调休单
            List<DateTime> xiuxiRiqis = new List<DateTime>();
            // Each DiaobanTiaoxiuBanduan marks dates whose regular schedule must not be used. Its
            // YuanRiqi date goes into dates when the item exists and the date is set. Its XinRiqi
            // date goes into both xiuxiRiqis and dates when it lies inside beginDate..endDate. The
            // Contains checks keep both lists free of duplicates.
            foreach (DiaobanTiaoxiuBanduan tiaoxiuBanduan in diaobanTiaoxiuBanduans)
            {
                // A YuanRiqi equal to DateTime.MinValue counts as unset and excludes no date.
                if (tiaoxiuBanduan.DiaobanTiaoxiuItem != null && tiaoxiuBanduan.DiaobanTiaoxiuItem.YuanRiqi > DateTime.MinValue && !dates.Contains(tiaoxiuBanduan.DiaobanTiaoxiuItem.YuanRiqi.Date))
                {
                    dates.Add(tiaoxiuBanduan.DiaobanTiaoxiuItem.YuanRiqi.Date);
                }
                if (tiaoxiuBanduan.DiaobanTiaoxiuItem != null && tiaoxiuBanduan.DiaobanTiaoxiuItem.XinRiqi > DateTime.MinValue && !xiuxiRiqis.Contains(tiaoxiuBanduan.DiaobanTiaoxiuItem.XinRiqi.Date) && tiaoxiuBanduan.DiaobanTiaoxiuItem.XinRiqi.Date <= endDate.Date && tiaoxiuBanduan.DiaobanTiaoxiuItem.XinRiqi.Date >= beginDate.Date)
                {
                    xiuxiRiqis.Add(tiaoxiuBanduan.DiaobanTiaoxiuItem.XinRiqi.Date);
                    if (!dates.Contains(tiaoxiuBanduan.DiaobanTiaoxiuItem.XinRiqi.Date))
                    {
                        dates.Add(tiaoxiuBanduan.DiaobanTiaoxiuItem.XinRiqi.Date);
                    }
                }
            }

            //获取员工计算班段
            XPCollection<JisuanKaoqinBanduan> oBanduans = new XPCollection<JisuanKaoqinBanduan>(os.Session);
            // With loading disabled, the collection doesn't read JisuanKaoqinBanduan rows from the
            // database; it holds just the in-memory objects added below.
            oBanduans.LoadingEnabled = false;
            foreach (PaibanBanduan banduan in paibanBanduans)
            {
                // PaibanBanduan segments are copied only when they have a Paiban and their work
                // day is not in dates. On a day touched by a DiaobanTiaoxiuBanduan, the segments
                // added in the next loop take the schedule's place.
                if (banduan.Paiban != null && !dates.Contains(banduan.Paiban.Gongzuori.Date))
                {
                    // The copy keeps the source Oid in BanduanKey and truncates the work day to
                    // its date. Times, break, overtime settings and automatic punch flags are
                    // copied as they are.
                    oBanduans.Add(new JisuanKaoqinBanduan(os.Session)
                    {
                        Yuangong = yg,
                        BanduanKey = banduan.Oid,
                        IsJiaban = banduan.IsJiaban,
                        JiabanGongshibi = banduan.JiabanGongshibi,
                        JiabanLeixing = banduan.JiabanLeixing,
                        JieshuQiandaoShijian = banduan.JieshuQiandaoShijian,
                        JieshuQiantuiShijian = banduan.JieshuQiantuiShijian,
                        KaishiQiandaoShijian = banduan.KaishiQiandaoShijian,
                        KaishiQiantuiShijian = banduan.KaishiQiantuiShijian,
                        QijianXiuxiKaishi = banduan.QijianXiuxiKaishi,
                        QijianXiuxiJieshu = banduan.QijianXiuxiJieshu,
                        ShangbanShijian = banduan.ShangbanShijian,
                        XiabanShijian = banduan.XiabanShijian,
                        IsKuatian = banduan.IsKuatian,
                        GongzuoRi = banduan.Paiban.Gongzuori.Date,
                        ZidongQiandao = banduan.ZidongQiandao,
                        ZidongQiantui = banduan.ZidongQiantui
                    });
                }
            }
            // Swap segments are dated by XinRiqi, and only those whose XinRiqi lies inside
            // beginDate..endDate are added.
            foreach (DiaobanTiaoxiuBanduan banduan in diaobanTiaoxiuBanduans)
            {
                if (banduan.DiaobanTiaoxiuItem.XinRiqi.Date < beginDate.Date || banduan.DiaobanTiaoxiuItem.XinRiqi.Date > endDate.Date)
                {
                    continue;
                }
                // The work day of a copied DiaobanTiaoxiuBanduan is its XinRiqi date, not a
                // schedule date.
                oBanduans.Add(new JisuanKaoqinBanduan(os.Session)
                {
                    Yuangong = yg,
                    BanduanKey = banduan.Oid,
                    IsJiaban = banduan.IsJiaban,
                    JiabanGongshibi = banduan.JiabanGongshibi,
                    JiabanLeixing = banduan.JiabanLeixing,
                    JieshuQiandaoShijian = banduan.JieshuQiandaoShijian,
                    JieshuQiantuiShijian = banduan.JieshuQiantuiShijian,
                    KaishiQiandaoShijian = banduan.KaishiQiandaoShijian,
                    KaishiQiantuiShijian = banduan.KaishiQiantuiShijian,
                    QijianXiuxiKaishi = banduan.QijianXiuxiKaishi,
                    QijianXiuxiJieshu = banduan.QijianXiuxiJieshu,
                    ShangbanShijian = banduan.ShangbanShijian,
                    XiabanShijian = banduan.XiabanShijian,
                    IsKuatian = banduan.IsKuatian,
                    GongzuoRi = banduan.DiaobanTiaoxiuItem.XinRiqi.Date,
                    ZidongQiandao = banduan.ZidongQiandao,
                    ZidongQiantui = banduan.ZidongQiantui
                });
            }

            //没有工作要做哇～
            if (oBanduans == null || oBanduans.Count <= 0)
            {
                // With no segment for the employee, the method returns before any leave query,
                // automatic punch or result object is made.
                return;
            }

            //获取员工请假记录
            XPCollection<Qingjia> ownerQingjias = new XPCollection<Qingjia>(os.Session, CriteriaOperator.Parse(@"Yuangong = ? AND Shenheren IS NOT NULL AND 
KaishiShijian < ? AND JieshuShijian >= ?
", yg, endDate.Date.AddDays(1), beginDate.Date), new SortProperty("KaishiShijian", DevExpress.Xpo.DB.SortingDirection.Ascending));
            // The loop below treats a change of GongzuoRi as the start of a new day, so segments
            // must be ordered by day and then by start time, or one day could be split into
            // several results. Segments at 1 March 13:00, 2 March 08:00 and 1 March 08:00 become 1
            // March 08:00, 1 March 13:00, 2 March 08:00.
            oBanduans.Sorting = new SortingCollection() { new SortingCollection() { new SortProperty("GongzuoRi", SortingDirection.Ascending), new SortProperty("ShangbanShijian", SortingDirection.Ascending) } };//排序

            // Results are written and committed through os2, while schedules, punches and leave
            // are read through os.
            ObjectSpace os2 = Application.CreateObjectSpace();
            //声明考勤结果项目=空
            KaoqinJieguoItem kaoqinJieguoItem = null;
            //声明签卡记录集=空
            List<JisuanKaoqinQianka> qiankas = null;
            //声明请假单集=空
            List<Qingjia> qingjias = null;
            // Starting from MinValue makes the first segment open a new day group.
            DateTime lastGongzuori = DateTime.MinValue;
            KaoqinJieguo kaoqinJieguo = null;
            if (kqJieguo != null)
            {
                // For a recompute, the passed result is loaded into os2 and its detail items are
                // deleted and committed. The loop below then refills this same KaoqinJieguo for
                // the first day instead of creating one.
                kaoqinJieguo = os2.GetObject<KaoqinJieguo>(kqJieguo);
                os2.Delete(kaoqinJieguo.KaoqinJieguoItemMx);
                os2.CommitChanges();
            }

            // Counts the segments handled so far. A value of zero tells the day switch to keep the
            // recompute result, and Count - 1 marks the final segment, which needs its own commit.
            int banduanIndex = 0;
            //员工工作班段
            //循环员工考勤计算班段类表
            foreach (JisuanKaoqinBanduan jisuanBanduan in oBanduans)
            {
                //如果先前的工作日不等于当前班段工作日
                if (lastGongzuori != jisuanBanduan.GongzuoRi)
                {
                    //如果结果存在
                    if (kaoqinJieguo != null)
                    {
                        //考勤结果，保存
                        kaoqinJieguo.Save();
                        //提交
                        os2.CommitChanges();
                        //班段序号大于0
                        if (banduanIndex > 0)
                        {
                            //考勤结果，声明对象（os）
                            kaoqinJieguo = os2.CreateObject<KaoqinJieguo>();
                        }
                    }
                    else
                    {
                        //考勤结果。声明对象（os）
                        kaoqinJieguo = os2.CreateObject<KaoqinJieguo>();
                    }
                    //上一次工作日，等于
                    lastGongzuori = jisuanBanduan.GongzuoRi;
                    // On a new day, the previous result is saved and committed first. A new
                    // KaoqinJieguo is then created, unless this is the first segment and a result
                    // already exists from a recompute. Segments on 1, 1 and 2 March give result A
                    // holding two items and result B holding one.
                    kaoqinJieguo.GongzuoRi = lastGongzuori;
                    kaoqinJieguo.Yuangong = os2.GetObject<Yuangong>(yg);

                    // Punches are loaded once per work day. GetQiankaJiluByDay first syncs that
                    // day's automatic punches, and leave is filtered from the already loaded
                    // ownerQingjias.
                    qiankas = GetQiankaJiluByDay(os, yg, oBanduans, kaoqinJieguo.GongzuoRi.Date);
                    //获取当天请假单
                    qingjias = GetQingjiaByDay(ownerQingjias, lastGongzuori);
                }
                //考勤结果项目=Os2.创建对象《KaoqinJieguoItem》
                kaoqinJieguoItem = os2.CreateObject<KaoqinJieguoItem>();

                // Each segment gets its own item, attached to the current day's result.
                kaoqinJieguoItem.KaoqinJieguo = kaoqinJieguo;
                //考勤结果  
                kaoqinJieguoItem.ShangbanShijian =  jisuanBanduan.ShangbanShijian;
                //考勤结果  
                kaoqinJieguoItem.XiabanShijian = jisuanBanduan.XiabanShijian;
                kaoqinJieguoItem.IsJiaban = jisuanBanduan.IsJiaban;
                //考勤结果项目  
                kaoqinJieguoItem.JiabanLeixing = os2.GetObject<JiabanLeixing>(jisuanBanduan.JiabanLeixing);
                //考勤结果项目  
                kaoqinJieguoItem.JiabanGongshibi = jisuanBanduan.JiabanGongshibi;
                //考勤结果项目  
                kaoqinJieguoItem.IsKuatian = jisuanBanduan.IsKuatian;
                //考勤结果项目  
                kaoqinJieguoItem.QijianXiuxiKaishi = jisuanBanduan.QijianXiuxiKaishi;
                //考勤结果项目  
                kaoqinJieguoItem.QijianXiuxiJieshu = jisuanBanduan.QijianXiuxiJieshu;
                //计算签到、签退 
                kaoqinJieguoItem.QiandaoShijian = GetQiandaoShijian(qiankas, kaoqinJieguo.GongzuoRi.Date, jisuanBanduan);
                // For an overnight segment, the clock-out is searched among the next day's
                // punches, with offsets measured from the next midnight. A 22:00–06:00 shift on 1
                // March takes a punch at 2 March 06:10 as 06:10.
                if (kaoqinJieguoItem.IsKuatian)
                {
                    List<JisuanKaoqinQianka> xiawuYejianQiankas = GetQiankaJiluByDay(os, yg, oBanduans, kaoqinJieguo.GongzuoRi.Date.Date.AddDays(1));
                    kaoqinJieguoItem.QiantuiShijian = GetQiantuiShijian(xiawuYejianQiankas, kaoqinJieguo.GongzuoRi.Date.Date.AddDays(1), jisuanBanduan);
                }
                else
                {
                    kaoqinJieguoItem.QiantuiShijian = GetQiantuiShijian(qiankas, kaoqinJieguo.GongzuoRi.Date, jisuanBanduan);
                }

                // Shift start and end are rebuilt on the work day from hours and minutes only,
                // dropping seconds, so they can be compared with the minute-truncated leave times
                // below.
                DateTime shangbanDateTime = new DateTime(lastGongzuori.Year, lastGongzuori.Month, lastGongzuori.Day, jisuanBanduan.ShangbanShijian.Hours, jisuanBanduan.ShangbanShijian.Minutes, 0);

                DateTime xiabanDateTime = new DateTime(lastGongzuori.Year, lastGongzuori.Month, lastGongzuori.Day, jisuanBanduan.XiabanShijian.Hours, jisuanBanduan.XiabanShijian.Minutes, 0);
                // An end earlier than the start lies on the next day: 22:00–06:00 on 1 March ends
                // on 2 March at 06:00.
                xiabanDateTime = xiabanDateTime < shangbanDateTime ? xiabanDateTime.AddDays(1) : xiabanDateTime;

                // Likewise, a break that ends before it starts ends on the next day.
                DateTime qijianXiuxiJieshu = jisuanBanduan.QijianXiuxiJieshu < jisuanBanduan.QijianXiuxiKaishi ? new DateTime(lastGongzuori.Year, lastGongzuori.Month, lastGongzuori.Day, jisuanBanduan.QijianXiuxiJieshu.Hours, jisuanBanduan.QijianXiuxiJieshu.Minutes, 0).AddDays(1) : new DateTime(lastGongzuori.Year, lastGongzuori.Month, lastGongzuori.Day, jisuanBanduan.QijianXiuxiJieshu.Hours, jisuanBanduan.QijianXiuxiJieshu.Minutes, 0);
                DateTime qijianXiuxiKaishi = new DateTime(lastGongzuori.Year, lastGongzuori.Month, lastGongzuori.Day, jisuanBanduan.QijianXiuxiKaishi.Hours, jisuanBanduan.QijianXiuxiKaishi.Minutes, 0);
                // On an overnight shift a break earlier than the shift start lies after midnight,
                // so 22:00–06:00 with a break 02:00–03:00 rests on the next day.
                if (jisuanBanduan.IsKuatian && qijianXiuxiKaishi < shangbanDateTime)
                {
                    qijianXiuxiKaishi = qijianXiuxiKaishi.AddDays(1);
                    qijianXiuxiJieshu = qijianXiuxiJieshu.AddDays(1);
                }

                // Clock-in and clock-out are placed on the work day the same way, from hours and
                // minutes only.
                DateTime qiandaoDateTime = new DateTime(lastGongzuori.Year, lastGongzuori.Month, lastGongzuori.Day, kaoqinJieguoItem.QiandaoShijian.Hours, kaoqinJieguoItem.QiandaoShijian.Minutes, 0);
                DateTime qiantuiDateTime = new DateTime(lastGongzuori.Year, lastGongzuori.Month, lastGongzuori.Day, kaoqinJieguoItem.QiantuiShijian.Hours, kaoqinJieguoItem.QiantuiShijian.Minutes, 0);
                // A clock-out earlier than the shift start is moved to the next day, as with an
                // overnight shift's 06:10 clock-out.
                qiantuiDateTime = qiantuiDateTime < shangbanDateTime ? qiantuiDateTime.AddDays(1) : qiantuiDateTime;
                ////如果存在请假单
                ////计算请假时长
                if (qingjias != null && qingjias.Count > 0)
                {
                    //声明请假分钟=0
                    decimal qingjiaFenzhong = 0;
                    //声明请假小时=0－
                    decimal qingjiaXiaoshi = 0;
                    //从请假单集里取出请假单
                    foreach (Qingjia item in qingjias)
                    {
                        // A leave that doesn't overlap the shift is skipped, and the later leaves
                        // in the list are still examined for this segment.
                        if (!HasQingjia(item, shangbanDateTime, xiabanDateTime))
                        {
                            continue;
                        }

                        //请假开始时间
                        DateTime qingjiaKaishiDateTime = shangbanDateTime <= item.KaishiShijian ? item.KaishiShijian : shangbanDateTime;

                        // Leave is clipped to the shift: its start becomes the later of shift
                        // start and leave start, truncated to the minute.
                        qingjiaKaishiDateTime = new DateTime(qingjiaKaishiDateTime.Year, qingjiaKaishiDateTime.Month, qingjiaKaishiDateTime.Day, qingjiaKaishiDateTime.Hour, qingjiaKaishiDateTime.Minute, 0);
                        //请假结束时间
                        DateTime qingjiaJieshuDateTime = xiabanDateTime <= item.JieshuShijian ? xiabanDateTime : item.JieshuShijian;
                        // Its end becomes the earlier of shift end and leave end, also truncated,
                        // so the equality tests below can match the shift bounds exactly.
                        qingjiaJieshuDateTime = new DateTime(qingjiaJieshuDateTime.Year, qingjiaJieshuDateTime.Month, qingjiaJieshuDateTime.Day, qingjiaJieshuDateTime.Hour, qingjiaJieshuDateTime.Minute, 0);

                        //如果请假开始时间==上班时间
                        if (qingjiaKaishiDateTime == shangbanDateTime)
                        {
                            // Leave covering the shift start moves the expected arrival to the
                            // leave end. For shift 09:00–18:00, leave 09:00–11:00 and clock-in
                            // 11:10, lateness is 10 minutes. Negative spans count as zero, and
                            // IsShangbanQingjia stops the normal lateness rule below from
                            // overwriting this.
                            TimeSpan t = GetPaichuXiuxiShijian(qijianXiuxiKaishi, qijianXiuxiJieshu, qingjiaJieshuDateTime, qiandaoDateTime);
                            kaoqinJieguoItem.ChidaoFenzhong = t.TotalMinutes > 0 ? (decimal)t.TotalMinutes : 0;
                            kaoqinJieguoItem.IsShangbanQingjia = true;
                        }
                        //如果请假结束时间==下班时间
                        if (qingjiaJieshuDateTime == xiabanDateTime)
                        {
                            // Mirror case for leave covering the shift end: early leave runs from
                            // the clock-out to the leave start, and IsXiabanQingjia blocks the
                            // normal early-leave rule below.
                            TimeSpan t = GetPaichuXiuxiShijian(qijianXiuxiKaishi, qijianXiuxiJieshu, qiantuiDateTime, qingjiaKaishiDateTime);
                            kaoqinJieguoItem.ZaotuiFenzhong = t.TotalMinutes > 0 ? (decimal)t.TotalMinutes : 0;
                            kaoqinJieguoItem.IsXiabanQingjia = true;
                        }
                        //全天请假
                        if (qingjiaKaishiDateTime == shangbanDateTime && qingjiaJieshuDateTime == xiabanDateTime)
                        {
                            // Leave covering the whole shift clears both lateness and early leave
                            // and marks full leave, which later suppresses the anomaly and absence
                            // flags.
                            kaoqinJieguoItem.IsQuanQingjia = true;
                            kaoqinJieguoItem.ZaotuiFenzhong = 0;
                            kaoqinJieguoItem.ChidaoFenzhong = 0;
                        }
                        //获取排除休息时间后的请假时长
                        TimeSpan ts = GetPaichuXiuxiShijian(qijianXiuxiKaishi, qijianXiuxiJieshu, qingjiaKaishiDateTime, qingjiaJieshuDateTime);
                        // The minutes and hours of each overlapping leave are added up. The work
                        // ratio and type name are overwritten, so after the loop they hold the
                        // values of the last overlapping leave.
                        qingjiaFenzhong += (decimal)ts.TotalMinutes;
                        qingjiaXiaoshi += Utils.SubDecimal((decimal)ts.TotalHours,1);
                        
                        //声明该项目信请假工时
                        kaoqinJieguoItem.QingjiaGongshibi = item.Gongshibi;
                        //声明该项目请假类型名称
                        kaoqinJieguoItem.QingjiaLeixingName = item.Leixing.Mingcheng;
                    }
                    //结果请假分钟
                    kaoqinJieguoItem.QingjiaFenzhong = qingjiaFenzhong;
                    //结果请假时长==请假小时
                    kaoqinJieguoItem.QingjiaXiaoshi = qingjiaXiaoshi;
                }

                //计算迟到分钟
                if (qiandaoDateTime > shangbanDateTime && qiandaoDateTime > DateTime.MinValue && !kaoqinJieguoItem.IsShangbanQingjia)
                {
                    // Lateness counts the minutes from shift start to clock-in, with break time
                    // removed. For start 09:00, clock-in 09:25 and no overlapping break, it is 25.
                    TimeSpan ts = GetPaichuXiuxiShijian(qijianXiuxiKaishi, qijianXiuxiJieshu, shangbanDateTime, qiandaoDateTime);
                    kaoqinJieguoItem.ChidaoFenzhong = ts.TotalMinutes > 0 ? (decimal)ts.TotalMinutes : 0;
                }
                //计算早退分钟
                if (qiantuiDateTime < xiabanDateTime && qiantuiDateTime > DateTime.MinValue && !kaoqinJieguoItem.IsXiabanQingjia)
                {
                    // Early leave counts the minutes from clock-out to shift end in the same way.
                    TimeSpan ts = GetPaichuXiuxiShijian(qijianXiuxiKaishi, qijianXiuxiJieshu, qiantuiDateTime, xiabanDateTime);
                    kaoqinJieguoItem.ZaotuiFenzhong = ts.TotalMinutes > 0 ? (decimal)ts.TotalMinutes : 0;
                }
                // Overtime needs both punches: a missing one is TimeSpan.Zero, as in the anomaly test below.
                if (kaoqinJieguoItem.IsJiaban && kaoqinJieguoItem.QiantuiShijian != TimeSpan.Zero && kaoqinJieguoItem.QiandaoShijian != TimeSpan.Zero)
                {
                    // Overtime minutes are the punched span less break time, less this item's
                    // leave minutes; the hours subtract the leave hours in the same way.
                    TimeSpan ts = GetPaichuXiuxiShijian(qijianXiuxiKaishi, qijianXiuxiJieshu, qiandaoDateTime, qiantuiDateTime);
                    kaoqinJieguoItem.JiabanFenzhong = (decimal)ts.TotalMinutes - kaoqinJieguoItem.QingjiaFenzhong;
                    kaoqinJieguoItem.JiabanXiaoshi = (decimal)ts.TotalHours - kaoqinJieguoItem.QingjiaXiaoshi;
                    kaoqinJieguoItem.JiabanXiaoshi = Utils.SubDecimal(kaoqinJieguoItem.JiabanXiaoshi, 1);
                }
                if (kaoqinJieguoItem.QiandaoShijian == TimeSpan.Zero || kaoqinJieguoItem.QiantuiShijian == TimeSpan.Zero)
                {
                    // A missing punch marks the item anomalous unless the segment is on full
                    // leave.
                    kaoqinJieguoItem.ShifouYichang = kaoqinJieguoItem.IsQuanQingjia ? false : true;
                }
                // Absence applies when lateness or early leave reaches the KaoqinShezhi threshold,
                // or when both punches are missing, and never on full-day leave. kaoqinShezhi is
                // read by the compute and the recompute action. With no settings it is null, and
                // only the missing-punch rule applies.
                if (!kaoqinJieguoItem.IsQuanQingjia && ((kaoqinShezhi != null && ((kaoqinJieguoItem.ChidaoFenzhong > 0 && kaoqinJieguoItem.ChidaoFenzhong >= kaoqinShezhi.ChidaoKuanggongFenzhong) || (kaoqinJieguoItem.ZaotuiFenzhong > 0 && kaoqinJieguoItem.ZaotuiFenzhong >= kaoqinShezhi.ZaotuiKuanggongFenzhong))) || (kaoqinJieguoItem.QiandaoShijian == TimeSpan.Zero && kaoqinJieguoItem.QiantuiShijian == TimeSpan.Zero)))
                {
                    kaoqinJieguoItem.ShifouYichang = true;
                    kaoqinJieguoItem.IsKuanggong = true;
                }
                if (kaoqinJieguoItem.IsKuanggong)
                {
                    // An absent segment is charged the whole shift less its break: 09:00–18:00
                    // with a 12:00–13:00 break gives 8 hours.
                    TimeSpan ts = GetPaichuXiuxiShijian(qijianXiuxiKaishi, qijianXiuxiJieshu, shangbanDateTime, xiabanDateTime);
                    kaoqinJieguoItem.KuanggongXiaoshi = (decimal)ts.TotalHours;
                    kaoqinJieguoItem.KuanggongXiaoshi = Utils.SubDecimal(kaoqinJieguoItem.KuanggongXiaoshi, 1);
                }
                kaoqinJieguoItem.Save();
                // Day results are otherwise committed only when the next day starts, so the last
                // segment saves and commits the final day's result.
                if (banduanIndex == (oBanduans.Count-1))
                {
                    kaoqinJieguo.Save();
                    os2.CommitChanges();
                }
                banduanIndex++;
            }
        }

        /// <summary>
        /// 获取排除休息时间
        /// </summary>
        /// <param name="xiuxiKaishi">休息开始时间</param>
        /// <param name="xiuxiJieshu">休息结束时间</param>
        /// <param name="dateTimeBegin">当前时间段开始</param>
        /// <param name="dateTimeEnd">当前时间段结束</param>
        /// <returns></returns>
        private TimeSpan GetPaichuXiuxiShijian(DateTime xiuxiKaishi, DateTime xiuxiJieshu, DateTime dateTimeBegin, DateTime dateTimeEnd)
        {
            //声明时间状态
            TimeSpan timeSpan = TimeSpan.Zero;

            //如果有期间休息
            if (xiuxiJieshu > DateTime.MinValue && xiuxiKaishi > DateTime.MinValue)
            {
                //时间段与休息时间无交集
                if (dateTimeEnd <= xiuxiKaishi || dateTimeBegin >= xiuxiJieshu)
                {
                    // The interval and the break don't meet, so the plain length counts. The four
                    // cases are tested in turn, and a later matching case overwrites an earlier
                    // one.
                    timeSpan = dateTimeEnd - dateTimeBegin;
                }

                //时间段包含休息时间
                if (dateTimeEnd > xiuxiJieshu && dateTimeBegin < xiuxiKaishi)
                {
                    // The interval fully surrounds the break: 08:00–17:00 with a 12:00–13:00 break
                    // gives 8 hours.
                    timeSpan = dateTimeEnd - dateTimeBegin - (xiuxiJieshu - xiuxiKaishi);
                }

                if (dateTimeBegin < xiuxiKaishi && dateTimeEnd <= xiuxiJieshu && dateTimeEnd >= xiuxiKaishi)
                {
                    // The interval starts before the break and ends inside it, so counting stops
                    // at the break start: 11:00–12:30 with 12:00–13:00 gives 1 hour.
                    timeSpan = xiuxiKaishi - dateTimeBegin;
                }

                if (dateTimeBegin >= xiuxiKaishi && dateTimeBegin <= xiuxiJieshu && dateTimeEnd > xiuxiJieshu)
                {
                    // The interval starts inside the break, so counting starts at the break end:
                    // 12:30–14:00 gives 1 hour. An interval lying wholly inside the break matches
                    // no case and yields TimeSpan.Zero.
                    timeSpan = dateTimeEnd - xiuxiJieshu;
                }
            }
            else
            {
                // With a break bound at MinValue, the break is ignored. The span is negative when
                // dateTimeEnd precedes dateTimeBegin, and the lateness, early-leave and
                // leave-bound callers clamp that to zero.
                timeSpan = dateTimeEnd - dateTimeBegin;
            }
            return timeSpan;
        }

        /// <summary>
        /// 获取签到时间
        /// </summary>
        /// <param name="qiankas"></param>
        /// <param name="gongzuori"></param>
        /// <param name="banduan"></param>
        /// <returns></returns>
        private TimeSpan GetQiandaoShijian(List<JisuanKaoqinQianka> qiankas, DateTime gongzuori, JisuanKaoqinBanduan banduan)
        {
            //声明返回值时间
            TimeSpan timeSpan = TimeSpan.Zero;

            //遍历打卡记录
            foreach (JisuanKaoqinQianka item in qiankas)
            {
                //签卡时间 - 工作日
                TimeSpan ts = item.QiankaShijian - gongzuori;
                // The clock-in is the first punch, in list order, whose offset from the work day's
                // midnight lies within KaishiQiandaoShijian..JieshuQiandaoShijian, bounds
                // included. For a window of 08:00–09:30 with punches at 08:50 and 08:55, it is
                // 08:50. With no match, TimeSpan.Zero is returned, which the caller treats as a
                // missing punch.
                if (ts >= banduan.KaishiQiandaoShijian && ts <= banduan.JieshuQiandaoShijian && timeSpan == TimeSpan.Zero)
                {
                    timeSpan = ts;
                    break;
                }
            }
            return timeSpan;
        }

        /// <summary>
        /// 获取签退时间
        /// </summary>
        /// <param name="qiankas"></param>
        /// <param name="gongzuori"></param>
        /// <param name="banduan"></param>
        /// <returns></returns>
        private TimeSpan GetQiantuiShijian(List<JisuanKaoqinQianka> qiankas, DateTime gongzuori, JisuanKaoqinBanduan banduan)
        {
            //声明返回值时间
            TimeSpan timeSpan = TimeSpan.Zero;

            //遍历打卡记录
            foreach (JisuanKaoqinQianka item in qiankas)
            {
                //签卡时间 - 工作日
                TimeSpan ts = item.QiankaShijian - gongzuori;
                //在签退时间范围内
                if (ts >= banduan.KaishiQiantuiShijian && ts <= banduan.JieshuQiantuiShijian)
                {
                    //如果不早于下班时间
                    if (ts >= banduan.XiabanShijian)
                    {
                        // A punch in the clock-out window at or after the scheduled end is taken
                        // at once. For end 18:00, window 17:00–20:00 and punches at 17:30 and
                        // 18:10, the clock-out is 18:10.
                        timeSpan = ts;
                        break;
                    }
                    // Earlier in-window punches only keep the latest one seen, so punches at 17:30
                    // and 17:45 alone give 17:45. If no punch falls in the window, the result
                    // stays TimeSpan.Zero.
                    timeSpan = timeSpan > ts ? timeSpan : ts;//取最晚的签卡时间
                }
            }
            return timeSpan;
        }

        /// <summary>
        /// 员工在某一天的卡片记录
        /// </summary>
        /// <param name="os"></param>
        /// <param name="yg"></param>
        /// <param name="banduans"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private List<JisuanKaoqinQianka> GetQiankaJiluByDay(ObjectSpace os, Yuangong yg, XPCollection<JisuanKaoqinBanduan> banduans, DateTime date)
        {
            //卡片记录
            List<JisuanKaoqinQianka> qiankas = new List<JisuanKaoqinQianka>();
            //生成自动签卡记录
            ZidongQianka(date, banduans, yg);
            //当天的签卡记录
            XPCollection<QiankaJilu> qiankaJilu = new XPCollection<QiankaJilu>(os.Session, CriteriaOperator.Parse("Yuangong = ? AND QiankaShijian >= ? AND QiankaShijian < ?", yg, date.Date, date.Date.AddDays(1)), new SortProperty("QiankaShijian", SortingDirection.Ascending));
            // ZidongQianka has already committed its automatic punches through another object
            // space, so they are read back here with the regular ones. Each QiankaJilu of the day,
            // in time order, becomes an unsaved JisuanKaoqinQianka in os.Session.
            foreach (QiankaJilu jilu in qiankaJilu)
            {
                //卡片记录，添加请求计算卡片对象（员工，打卡时间）
                qiankas.Add(new JisuanKaoqinQianka(os.Session) { Yuangong = jilu.Yuangong, QiankaShijian = jilu.QiankaShijian });
            }
            //当天的补签记录
            XPCollection<Buqian> buqianJilu = new XPCollection<Buqian>(os.Session, CriteriaOperator.Parse("Yuangong = ? AND BuqianShijian >= ? AND BuqianShijian < ?", yg, date.Date, date.Date.AddDays(1)), new SortProperty("BuqianShijian", SortingDirection.Ascending));
            // Buqian records are appended after all QiankaJilu records, so the list is sorted
            // within each group but not across the two.
            foreach (Buqian item in buqianJilu)
            {
                qiankas.Add(new JisuanKaoqinQianka(os.Session) { Yuangong = item.Yuangong, QiankaShijian = item.BuqianShijian });
            }
            return qiankas;
        }
        //根据班段生成自动签卡记录，并删除多余的自动签卡记录
        private void ZidongQianka(DateTime date, XPCollection<JisuanKaoqinBanduan> banduans, Yuangong yg)
        {
            // Works in its own object space and commits each insert and delete at once.
            ObjectSpace os = Application.CreateObjectSpace();
            // Loads this day's existing automatic punches. Punches created below are not added to
            // this list.
            IList<QiankaJilu> zidongQiankaJilus = os.GetObjects<QiankaJilu>(CriteriaOperator.Parse("Yuangong = ? AND QiankaShijian >= ? AND QiankaShijian < ? AND IsZidongQianka = true", os.GetObject<Yuangong>(yg), date.Date, date.Date.AddDays(1)));
            doNotDeleteZidongQiankas = new List<Guid>();
            // Appends a sort on Yuangong to the shared segment collection's sorting.
            banduans.Sorting.Add(new SortingCollection()
            {
                new SortProperty()
                {
                    PropertyName="Yuangong",
                    Direction= SortingDirection.Ascending
                }
            });
            bool isAlreadyFound = false;
            foreach (var item in banduans)
            {
                // Once a matching segment has been seen, the scan stops at the first segment of
                // another employee.
                if (isAlreadyFound && item.Yuangong != yg)
                {
                    break;
                }
                // Processes only this employee's segments on this exact date that have an
                // automatic clock-in or clock-out.
                if (item.Yuangong == yg && item.GongzuoRi == date && (item.ZidongQiandao || item.ZidongQiantui))
                {
                    // An automatic clock-in at date plus ShangbanShijian is created only when none
                    // exists at that time; the check also marks an existing one as kept.
                    if (item.ZidongQiandao && !IsExistsSameZidongQianka(zidongQiankaJilus, date.Date, item.ShangbanShijian))
                    {
                        QiankaJilu qiankaJilu = os.CreateObject<QiankaJilu>();
                        qiankaJilu.Yuangong = os.GetObject<Yuangong>(yg);
                        qiankaJilu.IsZidongQianka = true;
                        qiankaJilu.QiankaShijian = date.Date + item.ShangbanShijian;
                        qiankaJilu.Save();
                        os.CommitChanges();
                    }
                    // An overnight shift's automatic clock-out lies on the next day, among that day's
                    // automatic punches.
                    IList<QiankaJilu> qiantuiJilus = item.IsKuatian ? os.GetObjects<QiankaJilu>(CriteriaOperator.Parse("Yuangong = ? AND QiankaShijian >= ? AND QiankaShijian < ? AND IsZidongQianka = true", os.GetObject<Yuangong>(yg), date.Date.AddDays(1), date.Date.AddDays(2))) : zidongQiankaJilus;
                    if (item.ZidongQiantui && !IsExistsSameZidongQianka(qiantuiJilus, item.IsKuatian ? date.Date.AddDays(1) : date.Date, item.XiabanShijian))
                    {
                        QiankaJilu qiankaJilu = os.CreateObject<QiankaJilu>();
                        qiankaJilu.Yuangong = os.GetObject<Yuangong>(yg);
                        qiankaJilu.IsZidongQianka = true;
                        // For an overnight segment, the clock-out is created at XiabanShijian on
                        // the next day; otherwise it is created on the same day.
                        if (item.IsKuatian)
                        {
                            qiankaJilu.QiankaShijian = date.Date.AddDays(1) + item.XiabanShijian;
                        }
                        else
                        {
                            qiankaJilu.QiankaShijian = date.Date + item.XiabanShijian;
                        }
                        qiankaJilu.Save();
                        os.CommitChanges();
                    }
                    isAlreadyFound = true;
                }
            }
            // Pruning runs only when at least one existing automatic punch was matched. It then
            // deletes each automatic punch of the day loaded above that is not marked as kept.
            // With automatic punches at 09:00 and 10:00 and a segment starting at 09:00, the 10:00
            // one is deleted.
            if (doNotDeleteZidongQiankas.Count > 0)
            {
                // The day before's overnight shifts clock out on this day: their automatic
                // clock-outs are kept too.
                foreach (PaibanBanduan banduan in os.GetObjects<PaibanBanduan>(CriteriaOperator.Parse("Paiban.Yuangong = ? AND Paiban.Gongzuori >= ? AND Paiban.Gongzuori < ? AND IsKuatian = true AND ZidongQiantui = true", os.GetObject<Yuangong>(yg), date.Date.AddDays(-1), date.Date)))
                {
                    IsExistsSameZidongQianka(zidongQiankaJilus, date.Date, banduan.XiabanShijian);
                }
                foreach (DiaobanTiaoxiuBanduan banduan in os.GetObjects<DiaobanTiaoxiuBanduan>(CriteriaOperator.Parse("DiaobanTiaoxiuItem.DiaobanTiaoxiu.Yuangong = ? AND DiaobanTiaoxiuItem.XinRiqi >= ? AND DiaobanTiaoxiuItem.XinRiqi < ? AND IsKuatian = true AND ZidongQiantui = true", os.GetObject<Yuangong>(yg), date.Date.AddDays(-1), date.Date)))
                {
                    // The same applies to DiaobanTiaoxiuBanduan segments whose XinRiqi is the
                    // previous day.
                    IsExistsSameZidongQianka(zidongQiankaJilus, date.Date, banduan.XiabanShijian);
                }
                // Walks the loaded punches from the end and compares each Oid with the keep list.
                for (int i = zidongQiankaJilus.Count - 1; i >= 0; i--)
                {
                    bool needToDelete = true;
                    foreach (Guid guid in doNotDeleteZidongQiankas)
                    {
                        if (guid == zidongQiankaJilus[i].Oid)
                        {
                            needToDelete = false;
                            break;
                        }
                    }
                    if(needToDelete)
                    {
                        os.Delete(zidongQiankaJilus[i]);
                        os.CommitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// A punch matches when its offset from the date's midnight equals time exactly, seconds
        /// included. The first match found from the end is recorded in doNotDeleteZidongQiankas.
        /// </summary>
        private bool IsExistsSameZidongQianka(IList<QiankaJilu> zidongQiankaJilus, DateTime date, TimeSpan time)
        {
            bool isExists = false;
            for (int i = zidongQiankaJilus.Count - 1; i >= 0; i--)
            {
                if (zidongQiankaJilus[i].QiankaShijian - date.Date == time)
                {
                    doNotDeleteZidongQiankas.Add(zidongQiankaJilus[i].Oid);
                    isExists = true;
                    break;
                }
            }
            return isExists;
        }

        private List<Qingjia> GetQingjiaByDay(XPCollection<Qingjia> qingjias, DateTime date)
        {
            //声明请假单集
            List<Qingjia> qingjiaJilus = new List<Qingjia>();

            foreach (Qingjia qingjia in qingjias)
            {
                // A leave counts for the day when its start date is on or before the day and its
                // end date on or after it. The input is ordered by KaishiShijian, so the result
                // keeps that order, and Contains skips repeated entries.
                if (!qingjiaJilus.Contains(qingjia) && qingjia.KaishiShijian.Date <= date && qingjia.JieshuShijian.Date >= date)
                {
                    qingjiaJilus.Add(qingjia);
                }
            }
            return qingjiaJilus;
        }

        private bool HasQingjia(Qingjia qingjia, DateTime shangbanDateTime, DateTime xiabanDateTime)
        {
            // Overlap test with inclusive bounds: a leave ending exactly at the shift start, or
            // starting exactly at the shift end, still counts as overlapping.
            if (qingjia.KaishiShijian > xiabanDateTime || qingjia.JieshuShijian < shangbanDateTime)
            {
                return false;
            }
            return true;
        }

        private void ChongxinJisuanKaoqinJieguo_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            // Works on the focused object only; without a current KaoqinJieguo, nothing happens.
            KaoqinJieguo kaoqinJieguo = e.CurrentObject as KaoqinJieguo;
            if (kaoqinJieguo != null)
            {
                os = this.Application.CreateObjectSpace();
                // The settings are looked up again here because the calculation reads the field.
                kaoqinShezhi = os.FindObject<KaoqinShezhi>(null);//指代考勤设置
                KaoqinJieguo kaoqinJieguoTemp = os.GetObject<KaoqinJieguo>(kaoqinJieguo);
                // Recomputes a single day, with beginDate equal to endDate, and passes the
                // existing result so that its items are replaced in place rather than a new result
                // being added.
                JisuanYuangongKaoqinJieguo(os, kaoqinJieguoTemp.Yuangong, kaoqinJieguoTemp.GongzuoRi.Date, kaoqinJieguoTemp.GongzuoRi.Date, kaoqinJieguoTemp);
                this.ObjectSpace.Refresh();
                this.View.Refresh();
                XtraMessageBox.Show("已重新计算考勤结果！", "温馨提示");
            }

        }
    }
}
