/*
 * Drives seven actions on MelviriaJianli records. Each works in an object space from
 * Application.CreateObjectSpace and then refreshes the view's ObjectSpace, which the online view
 * does from a timer. Viewing a record online logs in through MelviriaHelper when needed and reads
 * the résumé status back five seconds later. Two actions copy the selected records into staff or
 * talent-pool data and mark how each was handled. One downloads a single résumé by number, and
 * three import résumés of one kind over a date range through DaoruJuncaijianli and
 * ImportJuncaijianli, which also store where the next application import starts.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.Xpo.DB;
using DevExpress.Persistent.Base;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using HR.Module.Melviria;
using Goodjob.Software.ServiceLayer.ResumeService;
using HR.Module.Win.Forms;
using HR.Module.Renshi;
using HR.Module.Misc;
using System.Collections;
using DevExpress.ExpressApp.Editors;

namespace HR.Module.Win.Controller
{
    /// <summary>
    /// Actions on MelviriaJianli records: open one online and pick up its status afterwards, move
    /// records to staff or talent pool, download a single résumé, and import résumés by kind for a
    /// date range.
    /// </summary>
    public class MelviriaJianli_ViewController : ViewController
    {
		private SimpleAction OpenWebLink_MelviriaJianliDetail_simpleAction;
		private SimpleAction DaoruYuangongFromMelviriaJianli_simpleAction;
		private SimpleAction DaoruJianliFromMelviriaJianli_simpleAction;
		private SimpleAction XiazaiDanfenJianli_simpleAction;
		private SimpleAction DaoruYingpin_simpleAction;
        private SimpleAction DaoruTuijian_simpleAction;
        private SimpleAction DaoruXiazai_simpleAction;
        private System.ComponentModel.IContainer components = null;
        public MelviriaJianli_ViewController()
        {
			InitializeComponent();
			// RegisterActions must come after InitializeComponent, which creates all seven actions
			// inside components.
			RegisterActions(components);
		}
        
        
        
		/// <summary>
		/// Acts on the first selected record only, and only when its NO is set. A Login result of 1
		/// counts as success; if login fails, nothing is opened and no timer starts.
		/// </summary>
		private void OpenWebLink_MelviriaJianliDetail_simpleAction_Execute(object sender, SimpleActionExecuteEventArgs e) {
            if (e.SelectedObjects != null && e.SelectedObjects.Count > 0)
            {
                MelviriaJianli jl = e.SelectedObjects[0] as MelviriaJianli;
                if (jl != null && !string.IsNullOrEmpty(jl.NO))
                { 
                    ObjectSpace os = Application.CreateObjectSpace();
                    //首先判断是否登录，如果没有登录就登录
                    bool isLoggedIn = MelviriaHelper.IsLoggedIn(os);
                    if (!isLoggedIn)
                    {
                        isLoggedIn = MelviriaHelper.Login(os) == 1;
                    }
                    if (isLoggedIn)
                    {
                        MelviriaHelper.OpenMelviriaJianliDetailWebLink(os, jl);
                         
                        // The Windows Forms timer ticks on the UI thread after 5000 ms and carries
                        // this record and the object space os into t_Tick, which stops the timer
                        // after reading the status.
                        Timer t = new Timer();
                        t.Interval = 5000;
                        t.Tick += delegate(object sn, EventArgs arg) { t_Tick(t, jl, os); };
                        t.Start();
                    }
                }
            }
		}

        /// <summary>
        /// Reads the résumé status by JianliID and Leixing. When a status comes back, MemFlag is
        /// stored as an int in Zhuangtai of os's copy of the record and committed. A null result
        /// leaves the record unchanged, and the timer is still stopped.
        /// </summary>
        private void t_Tick(Timer t,MelviriaJianli jl,ObjectSpace os)
        {
            Goodjob.Software.ServiceLayer.ResumeService.HrResumeInfo hr = MelviriaHelper.GetResumeStatus(jl.JianliID, jl.Leixing,os);
            if (hr != null)
            { 
                // jl belongs to the view's object space; GetObject returns the matching object in
                // os, so the change is committed through os.
                MelviriaJianli j = os.GetObject<MelviriaJianli>(jl);
                j.Zhuangtai =(int) hr.MemFlag;
                j.Save();
                os.CommitChanges();
            }
            t.Stop();

            // Refreshes the controller's current view so the new Zhuangtai shows; this is skipped
            // when there is no object space.
            if (ObjectSpace != null)
            {
                ObjectSpace.Refresh();
            }
        
        }

        /// <summary>
        /// 将简历导入到员工列表
        /// </summary>
        private void DaoruYuangongFromMelviriaJianli_simpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            ObjectSpace os = Application.CreateObjectSpace();
            //这个是选中的行
            IList list = View.SelectedObjects;
            int chenggong = 0;
            int shibai = 0;
            if (list != null && list.Count > 0)
            {
                foreach (object obj in list)
                {
                    MelviriaJianli jl = obj as MelviriaJianli;
                    // Records with an empty NO are skipped and counted neither way.
                    if (jl != null && !string.IsNullOrEmpty(jl.NO))
                    {
                        // NO is parsed as an integer, and a non-numeric NO makes Convert.ToInt32
                        // throw, which ends the loop before CommitChanges. A null or empty result
                        // from ImportYuangong counts as success, and any text counts as failure.
                        string bvalue = Yuangong.ImportYuangong(os, Convert.ToInt32(jl.NO??""), jl.JianliKu);
                        if (string.IsNullOrEmpty(bvalue))
                        {
                            chenggong++;
                        }
                        else
                            shibai++;
                        //修改简历库中的纪录为员工库
                        MelviriaJianli jj = os.GetObject<MelviriaJianli>(jl);
                        // Set for every record with a NO, whether the import succeeded or failed.
                        jj.ChuliJiegou = MelviriaJianliChuliJiegou.YuanGong;
                        jj.Save();
                    }
                }
            }
            // One commit saves the ChuliJiegou changes made in os for the whole selection.
            os.CommitChanges();
            //刷新
            ObjectSpace.Refresh();
            // Example: five records are selected, four imports return no text and one returns an
            // error, so the message reports 4 and 1.
            XtraMessageBox.Show(string.Format("本次成功加入员工资料{0}份，失败{1}份。",chenggong,shibai),"温馨提示");
        }
        /// <summary>
        /// 将简历导入到招聘库里
        /// </summary>
        private void DaoruJianliFromMelviriaJianli_simpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            ObjectSpace os = Application.CreateObjectSpace();
            //这个是选中的行
            IList list = View.SelectedObjects;
            int chenggong = 0;
            int shibai = 0;
            if (list != null && list.Count > 0)
            {
                foreach (object obj in list)
                {
                    MelviriaJianli jl = obj as MelviriaJianli;
                    if (jl != null && !string.IsNullOrEmpty(jl.NO))
                    {
                        // Same steps as the staff import, but through Jianli.ImportJianli and
                        // marking each record ToJianli.
                        string bvalue = Jianli.ImportJianli(os, Convert.ToInt32(jl.NO ?? ""), jl.JianliKu);
                        if (string.IsNullOrEmpty(bvalue))
                        {
                            chenggong++;
                        }
                        else
                            shibai++;
                        //修改简历库中的纪录为人才库
                        MelviriaJianli jj = os.GetObject<MelviriaJianli>(jl);
                        jj.ChuliJiegou = MelviriaJianliChuliJiegou.ToJianli;
                        jj.Save();
                    }
                }
            }
            os.CommitChanges();
            //刷新
            ObjectSpace.Refresh();
            XtraMessageBox.Show(string.Format("本次成功加入人才储备{0}份，失败{1}份。", chenggong, shibai),"温馨提示");
        }

        /// <summary>
        /// The dialog supplies MelviriaJianliNO, and nothing happens unless it closes with OK.
        /// </summary>
        private void XiazaiDanfenJianli_simpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
             xfrm_DaoruMelviriaJianli df = new xfrm_DaoruMelviriaJianli();
            if(df.ShowDialog()==DialogResult.OK)
            { 
                ObjectSpace os=Application.CreateObjectSpace();
                string noticeString="";
                try
                {
                    // The download status becomes a notice. An empty notice means the résumé can
                    // be downloaded, and every other status, including ones not listed, yields
                    // text and skips the download.
                    switch(MelviriaHelper.GetDownloadResumeStatus(df.MelviriaJianliNO,os))
                    {
                        case DownloadResumeStatus.DownloadResumeSuccess:
                            noticeString="";
                            break;
                        case DownloadResumeStatus.GuoqiMember:
                              noticeString="过期会员";
                            break;
                        case DownloadResumeStatus.JustRegisterMember:
                            noticeString="刚注册会员";
                            break;
                        case DownloadResumeStatus.OutDayResunmeNum:
                            noticeString="今天下载数已超";
                            break;
                        case DownloadResumeStatus.OutTotalDownNum:
                            noticeString="下载总数已超";
                          break;
                        case DownloadResumeStatus.ResumeNotExist:
                            noticeString="简历不存在";
                          break;
                        default :
                            noticeString="未知状态";
                          break;
                    }
                    
                    if (string.IsNullOrEmpty(noticeString))
                    {
                        // On the success path the résumé info is fetched, imported as XiaZai with
                        // DateTime.Now as its import date, and committed; a null result gives its
                        // own notice instead.
                        HrResumeInfo hri = MelviriaHelper.GetOneDownloadResumeInfo(df.MelviriaJianliNO,os);
                        if (hri != null)
                        {
                            //将简历下载到本地
                            MelviriaJianli.ImportMelviriaJianli(os,df.MelviriaJianliNO, hri.ID,
                                MelviriaJianliLeixing.XiaZai, DateTime.Now,
                                (int) hri.MemFlag, hri.PosName, hri.DateID);
                            noticeString = "已经成功下载";

                            os.CommitChanges();
                        }
                        else
                        { noticeString = "无法获取简历";
                        }
                    }
                }
                catch
                {
                    // Exceptions are rethrown unchanged, so on error the view is not refreshed and
                    // no notice is shown.
                    throw;
                }

                ObjectSpace.Refresh();
                // Every path through the try sets a non-empty notice, so the box always has text.
                XtraMessageBox.Show(noticeString,"温馨提示");
            }
        }
        //导入应聘简历
		private void DaoruYingpin_simpleAction_Execute(object sender, SimpleActionExecuteEventArgs e) {
            // The three import actions differ only in the kind passed to DaoruJuncaijianli.
            DaoruJuncaijianli(MelviriaJianliLeixing.YingPin);
		}
        //导入推荐简历
        private void DaoruTuijian_simpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            DaoruJuncaijianli(MelviriaJianliLeixing.TuiJian);
        }
        //导入下载简历
        private void DaoruXiazai_simpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            DaoruJuncaijianli(MelviriaJianliLeixing.XiaZai);
        }
        /// <summary>
        /// Runs the date-range dialog for one kind, fetches that kind's résumé list from the
        /// service for the chosen range, and hands it to ImportJuncaijianli.
        /// </summary>
        private void DaoruJuncaijianli(MelviriaJianliLeixing leixing){
            xfrm_DaoruMelviriaJianliByTime frm = new xfrm_DaoruMelviriaJianliByTime();
            frm.leixing = leixing;
            // An application import starts where the last one ended, when that is stored.
            Config config = ObjectSpace.FindObject<Config>(null);
            // Applies to YingPin only: a stored date prefills the dialog's start date, and
            // DateTime.MinValue counts as not stored. Config is read here through the view's
            // object space, not os.
            if (leixing == MelviriaJianliLeixing.YingPin && config != null && config.LatestYingpinJianliTime > DateTime.MinValue)
                frm.date_FromDate.DateTime = config.LatestYingpinJianliTime;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ObjectSpace os = Application.CreateObjectSpace();

                //首先判断是否登录，如果没有登录就登录
                bool isLoggedIn = MelviriaHelper.IsLoggedIn(os);
                if (!isLoggedIn)
                {
                    MelviriaHelper.Login(os);
                }

                DateTime fromDate = frm.FromDate;
                DateTime toDate = frm.ToDate;

                IList<HrResumeInfo> hrlist = null;

                // The wait cursor and tips form appear before the blocking service call, and
                // DoEvents lets the form paint first.
                Cursor.Current = Cursors.WaitCursor;
                frm_Tips tips = new frm_Tips("正在下载...请稍等");
                tips.IsComplete = false;
                tips.Show();
                System.Windows.Forms.Application.DoEvents();
                try
                {
                    // Each kind maps to a service code: YingPin is 1, XiaZai is 2 and TuiJian is
                    // 3.
                    switch (leixing)
                    {
                        case MelviriaJianliLeixing.YingPin:
                            hrlist = MelviriaHelper.CreateResumeServiceDal(os).GetMyUserIDLListString(fromDate, toDate, 1);
                            break;
                        case MelviriaJianliLeixing.XiaZai:
                            hrlist = MelviriaHelper.CreateResumeServiceDal(os).GetMyUserIDLListString(fromDate, toDate, 2);
                            break;
                        case MelviriaJianliLeixing.TuiJian:
                            hrlist = MelviriaHelper.CreateResumeServiceDal(os).GetMyUserIDLListString(fromDate, toDate, 3);
                            break;
                    }
                    // For any other kind hrlist stays null, and ImportJuncaijianli does nothing.
                    ImportJuncaijianli(leixing, os, hrlist);
                }
                catch
                {
                    throw;
                }
                finally
                {

                    // Runs even when the download or import throws, so the tips form is marked
                    // complete and the cursor is restored either way.
                    tips.IsComplete = true;

                    Cursor.Current = Cursors.Default;
                }
                // Reached only when no exception escaped the try.
                ObjectSpace.Refresh();
            }
        }
        
        /// <summary>
        /// Static, so it depends only on the object space and the list passed in. Each entry
        /// becomes a MelviriaJianli of the given kind with its own ImportDate. A null or empty list
        /// changes nothing, including the stored date.
        /// </summary>
        public static void ImportJuncaijianli(MelviriaJianliLeixing leixing, ObjectSpace os, IList<HrResumeInfo> list)
        { 
            if (list != null && list.Count > 0)
            {
                foreach (HrResumeInfo hr in list)
                {
                    MelviriaJianli.ImportMelviriaJianli(os, hr.MyUserID, hr.ID, leixing, hr.ImportDate, (int) hr.MemFlag, hr.PosName, hr.DateID);
                } 

                if (leixing == MelviriaJianliLeixing.YingPin)//只有是应聘简历才进行下次导入的初始化
                {
                    // Config is looked up in os, and the CommitChanges below commits everything
                    // pending in os, including the records imported above.
                    Config config = os.FindObject<Config>(null);
                    if (config != null)
                    {
                        // Only list[0] is used, so the next start depends on the order the service
                        // returns. Example: if list[0] was imported at 15:30 on day D, the next
                        // application import starts at 00:00 on day D+1.
                        config.LatestYingpinJianliTime = list[0].ImportDate.Date.AddDays(1);//由于导入的方法是从开始时间到结束时间的导入方法，所以之后只要加1就可以了
                        config.Save();
                        os.CommitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent before the base controller is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Actions without a TargetViewId appear in any view of MelviriaJianli. The other four are
        /// limited to list views by ID, and the single download shares
        /// MelviriaJianli_ListView_Xiazai with the downloaded-résumé import.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DaoruYuangongFromMelviriaJianli_simpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.OpenWebLink_MelviriaJianliDetail_simpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.DaoruJianliFromMelviriaJianli_simpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.XiazaiDanfenJianli_simpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.DaoruYingpin_simpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.DaoruTuijian_simpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.DaoruXiazai_simpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // DaoruYuangongFromMelviriaJianli_simpleAction
            // 
            this.DaoruYuangongFromMelviriaJianli_simpleAction.Caption = "加入员工资料";
            this.DaoruYuangongFromMelviriaJianli_simpleAction.Category = "RecordEdit";
            this.DaoruYuangongFromMelviriaJianli_simpleAction.Id = "DaoruYuangongFromMelviriaJianli_simpleAction";
            this.DaoruYuangongFromMelviriaJianli_simpleAction.Tag = null;
            this.DaoruYuangongFromMelviriaJianli_simpleAction.TargetObjectType = typeof(HR.Module.Melviria.MelviriaJianli);
            this.DaoruYuangongFromMelviriaJianli_simpleAction.ToolTip = "加入员工资料";
            this.DaoruYuangongFromMelviriaJianli_simpleAction.TypeOfView = null;
            this.DaoruYuangongFromMelviriaJianli_simpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.DaoruYuangongFromMelviriaJianli_simpleAction_Execute);
            // 
            // OpenWebLink_MelviriaJianliDetail_simpleAction
            // 
            this.OpenWebLink_MelviriaJianliDetail_simpleAction.Caption = "查看简历详情";
            this.OpenWebLink_MelviriaJianliDetail_simpleAction.Category = "RecordEdit";
            this.OpenWebLink_MelviriaJianliDetail_simpleAction.Id = "OpenWebLink_MelviriaJianliDetail_simpleAction";
            this.OpenWebLink_MelviriaJianliDetail_simpleAction.Tag = null;
            this.OpenWebLink_MelviriaJianliDetail_simpleAction.TargetObjectType = typeof(HR.Module.Melviria.MelviriaJianli);
            this.OpenWebLink_MelviriaJianliDetail_simpleAction.ToolTip = "查看简历详情";
            this.OpenWebLink_MelviriaJianliDetail_simpleAction.TypeOfView = null;
            this.OpenWebLink_MelviriaJianliDetail_simpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.OpenWebLink_MelviriaJianliDetail_simpleAction_Execute);
            // 
            // DaoruJianliFromMelviriaJianli_simpleAction
            // 
            this.DaoruJianliFromMelviriaJianli_simpleAction.Caption = "加入人才储备";
            this.DaoruJianliFromMelviriaJianli_simpleAction.Category = "RecordEdit";
            this.DaoruJianliFromMelviriaJianli_simpleAction.Id = "DaoruJianliFromMelviriaJianli_simpleAction";
            this.DaoruJianliFromMelviriaJianli_simpleAction.Tag = null;
            this.DaoruJianliFromMelviriaJianli_simpleAction.TargetObjectType = typeof(HR.Module.Melviria.MelviriaJianli);
            this.DaoruJianliFromMelviriaJianli_simpleAction.ToolTip = "加入人才储备";
            this.DaoruJianliFromMelviriaJianli_simpleAction.TypeOfView = null;
            this.DaoruJianliFromMelviriaJianli_simpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.DaoruJianliFromMelviriaJianli_simpleAction_Execute);
            // 
            // XiazaiDanfenJianli_simpleAction
            // 
            this.XiazaiDanfenJianli_simpleAction.Caption = "下载单份简历";
            this.XiazaiDanfenJianli_simpleAction.Category = "RecordEdit";
            this.XiazaiDanfenJianli_simpleAction.Id = "XiazaiDanfenJianli_simpleAction";
            this.XiazaiDanfenJianli_simpleAction.Tag = null;
            this.XiazaiDanfenJianli_simpleAction.TargetViewId = "MelviriaJianli_ListView_Xiazai";
            this.XiazaiDanfenJianli_simpleAction.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.XiazaiDanfenJianli_simpleAction.ToolTip = "下载单份简历";
            this.XiazaiDanfenJianli_simpleAction.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.XiazaiDanfenJianli_simpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.XiazaiDanfenJianli_simpleAction_Execute);
            // 
            // DaoruYingpin_simpleAction
            // 
            this.DaoruYingpin_simpleAction.Caption = "导入应聘简历";
            this.DaoruYingpin_simpleAction.Category = "RecordEdit";
            this.DaoruYingpin_simpleAction.Id = "DaoruYingpin_simpleAction";
            this.DaoruYingpin_simpleAction.Tag = null;
            this.DaoruYingpin_simpleAction.TargetViewId = "MelviriaJianli_ListView";
            this.DaoruYingpin_simpleAction.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.DaoruYingpin_simpleAction.ToolTip = "导入应聘简历";
            this.DaoruYingpin_simpleAction.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.DaoruYingpin_simpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.DaoruYingpin_simpleAction_Execute);
            // 
            // DaoruTuijian_simpleAction
            // 
            this.DaoruTuijian_simpleAction.Caption = "导入推荐简历";
            this.DaoruTuijian_simpleAction.Category = "RecordEdit";
            this.DaoruTuijian_simpleAction.Id = "DaoruTuijian_simpleAction";
            this.DaoruTuijian_simpleAction.Tag = null;
            this.DaoruTuijian_simpleAction.TargetViewId = "MelviriaJianli_ListView_Tuijian";
            this.DaoruTuijian_simpleAction.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.DaoruTuijian_simpleAction.ToolTip = "导入推荐简历";
            this.DaoruTuijian_simpleAction.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.DaoruTuijian_simpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.DaoruTuijian_simpleAction_Execute);
            // 
            // DaoruXiazai_simpleAction
            // 
            this.DaoruXiazai_simpleAction.Caption = "导入下载简历";
            this.DaoruXiazai_simpleAction.Category = "RecordEdit";
            this.DaoruXiazai_simpleAction.Id = "DaoruXiazai_simpleAction";
            this.DaoruXiazai_simpleAction.Tag = null;
            this.DaoruXiazai_simpleAction.TargetViewId = "MelviriaJianli_ListView_Xiazai";
            this.DaoruXiazai_simpleAction.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.DaoruXiazai_simpleAction.ToolTip = "导入下载简历";
            this.DaoruXiazai_simpleAction.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.DaoruXiazai_simpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.DaoruXiazai_simpleAction_Execute);

        }

        #endregion
    }
}
