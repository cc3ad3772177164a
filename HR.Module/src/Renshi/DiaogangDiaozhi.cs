/*
 * Records a job transfer for one employee. Choosing the employee copies their current department,
 * position, position level and status into read-only snapshot fields, and the user then fills in
 * the new department and position. On save, if GengxinYuangong is set, OnSaving writes the new
 * department and position onto the employee and saves them, while the snapshot keeps the earlier
 * values. Validation rules require the employee, change type, date, new department and new
 * position before a save.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using HR.Module.Info;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.Persistent.BaseImpl;

namespace HR.Module.Renshi {
    [DefaultClassOptions]
    [NavigationItem("人事资料")]
    [CustomAttribute("Caption", "调岗调职")]
    public class DiaogangDiaozhi : BaseObject {
        public DiaogangDiaozhi(Session session)
            : base(session) {
        }

        /// <summary>
        /// AfterConstruction runs only for newly created records, not for ones loaded from the
        /// database. The date therefore defaults to now once and satisfies the required-date rule
        /// unless it is changed.
        /// </summary>
        public override void AfterConstruction() {
            base.AfterConstruction();
            YidongRiqi = DateTime.Now;
        }

        protected override void OnSaving()
        {
            base.OnSaving();
            // This runs on every save while the flag is on, so each re-save applies XinBumen and
            // XinZhiwei to the employee again. The Yuan snapshot fields are not touched here.
            if (GengxinYuangong && Yuangong != null)
            {
                Yuangong.Bumen = XinBumen;
                Yuangong.Zhiwei = XinZhiwei;
                Yuangong.Save();
            }
        }

        /// <summary>
        /// The association name must match the collection end declared on Yuangong for XPO to link
        /// the two sides.
        /// </summary>
        [CustomAttribute("Caption", "员工姓名")]
        [Association("FK_Yuangong_DiaogangDiaozhiMX")]
        [RuleRequiredField("Required_DiaogangDiaozhi_Yuangong", DefaultContexts.Save, "请选择员工")]
        public Yuangong Yuangong
        {
            get { return GetPropertyValue<Yuangong>("Yuangong"); }
            set
            {
                // IsLoading is true while XPO fills the object from the database, so a saved
                // record's snapshot is not overwritten with the employee's current, possibly
                // already changed, department and position. Example: picking an employee in
                // department A, position P stores YuanBumen = A and YuanZhiwei = P. Saving with
                // XinBumen = B and the flag set moves the employee to B, and reopening the record
                // still shows A.
                if (!IsLoading && value != Yuangong)
                {
                    if (value != null)
                    {
                        SetPropertyValue<Bumen>("YuanBumen", value.Bumen);
                        SetPropertyValue<Zhiwei>("YuanZhiwei", value.Zhiwei);
                        // The level is read through the position, so an employee without a
                        // position gets a null level instead of an exception.
                        SetPropertyValue<ZhiweiJibie>("YuanZhiweiJibie", value.Zhiwei != null ? value.Zhiwei.ZhiweiJibie : null);
                        SetPropertyValue<ZaizhiZhuangtai>("ZaizhiZhuangtai", value.Zhuangtai);
                    }
                    else
                    {
                        // Clearing the employee clears the whole snapshot, so no values from a
                        // previous choice remain.
                        SetPropertyValue<Bumen>("YuanBumen", null);
                        SetPropertyValue<Zhiwei>("YuanZhiwei", null);
                        SetPropertyValue<ZhiweiJibie>("YuanZhiweiJibie", null);
                        SetPropertyValue<ZaizhiZhuangtai>("ZaizhiZhuangtai", null);
                    }
                }
                SetPropertyValue<Yuangong>("Yuangong", value);
            }
        }

        [CustomAttribute("Caption", "是否更新员工资料")]
        public bool GengxinYuangong
        {
            get { return GetPropertyValue<bool>("GengxinYuangong"); }
            set { SetPropertyValue<bool>("GengxinYuangong", value); }
        }

        [CustomAttribute("Caption", "异动类型")]
        [RuleRequiredField("Required_DiaogangDiaozhi_YidongLeixing", DefaultContexts.Save, "请选择异动类型")]
        public YidongLeixing YidongLeixing
        {
            get { return GetPropertyValue<YidongLeixing>("YidongLeixing"); }
            set { SetPropertyValue<YidongLeixing>("YidongLeixing", value); }
        }

        [CustomAttribute("Caption", "异动日期")]
        [RuleRequiredField("Required_DiaogangDiaozhi_YidongRiqi", DefaultContexts.Save, "请输入异动日期")]
        public DateTime YidongRiqi
        {
            get { return GetPropertyValue<DateTime>("YidongRiqi"); }
            set { SetPropertyValue<DateTime>("YidongRiqi", value); }
        }

        /// <summary>
        /// AllowEdit False keeps the snapshot fields read-only in the UI; the Yuangong setter fills
        /// them.
        /// </summary>
        [CustomAttribute("Caption", "原部门")]
        [CustomAttribute("AllowEdit", "False")]
        public Bumen YuanBumen
        {
            get { return GetPropertyValue<Bumen>("YuanBumen"); }
            set { SetPropertyValue<Bumen>("YuanBumen", value); }
        }

        [CustomAttribute("Caption", "新部门")]
        [RuleRequiredField("Required_DiaogangDiaozhi_XinBumen", DefaultContexts.Save, "请选择新部门")]
        public Bumen XinBumen
        {
            get { return GetPropertyValue<Bumen>("XinBumen"); }
            set { SetPropertyValue<Bumen>("XinBumen", value); }
        }

        [CustomAttribute("Caption", "原岗位")]
        [CustomAttribute("AllowEdit", "False")]
        public Zhiwei YuanZhiwei
        {
            get { return GetPropertyValue<Zhiwei>("YuanZhiwei"); }
            set { SetPropertyValue<Zhiwei>("YuanZhiwei", value); }
        }

        [CustomAttribute("Caption", "新岗位")]
        [RuleRequiredField("Required_DiaogangDiaozhi_XinZhiwei", DefaultContexts.Save, "请选择新岗位")]
        public Zhiwei XinZhiwei
        {
            get { return GetPropertyValue<Zhiwei>("XinZhiwei"); }
            set { SetPropertyValue<Zhiwei>("XinZhiwei", value); }
        }

        [CustomAttribute("Caption", "原岗位级别")]
        [CustomAttribute("AllowEdit", "False")]
        public ZhiweiJibie YuanZhiweiJibie
        {
            // The level stored with the snapshot, so it stays the old one after OnSaving moves
            // the employee to XinZhiwei.
            get { return GetPropertyValue<ZhiweiJibie>("YuanZhiweiJibie"); }
            set { SetPropertyValue<ZhiweiJibie>("YuanZhiweiJibie", value); }
        }

        [CustomAttribute("Caption", "新岗位级别")]
        public ZhiweiJibie XinZhiweiJibie
        {
            // This value is computed and not stored. It always follows the current XinZhiwei and
            // is null when no new position is chosen.
            get
            {
                if (XinZhiwei != null)
                {
                    return XinZhiwei.ZhiweiJibie;
                }
                return null;
            }
        }

        [CustomAttribute("Caption", "离职方式")]
        public LizhiFangshi LizhiFangshi
        {
            get { return GetPropertyValue<LizhiFangshi>("LizhiFangshi"); }
            set { SetPropertyValue<LizhiFangshi>("LizhiFangshi", value); }
        }

        [CustomAttribute("Caption", "离职原因")]
        public string LizhiYuanyin
        {
            get { return GetPropertyValue<string>("LizhiYuanyin"); }
            set { SetPropertyValue<string>("LizhiYuanyin", value); }
        }

        [CustomAttribute("Caption", "单据号")]
        [System.ComponentModel.Browsable(false)]
        public string NO
        {
            get { return GetPropertyValue<string>("NO"); }
            set { SetPropertyValue<string>("NO", value); }
        }

        [CustomAttribute("Caption", "员工状态")]
        public ZaizhiZhuangtai ZaizhiZhuangtai
        {
            get { return GetPropertyValue<ZaizhiZhuangtai>("ZaizhiZhuangtai"); }
            set { SetPropertyValue<ZaizhiZhuangtai>("ZaizhiZhuangtai", value); }
        }

        [CustomAttribute("Caption", "备注信息")]
        public string Beizhu
        {
            get { return GetPropertyValue<string>("Beizhu"); }
            set { SetPropertyValue<string>("Beizhu", value); }
        }
    }
}
