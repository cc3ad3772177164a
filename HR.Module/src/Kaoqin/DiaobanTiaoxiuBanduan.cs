/*
 * Persistent work segment for a shift-swap or time-off item: on-duty and off-duty times, sign-in
 * and sign-out bounds, an optional break, overtime settings and a cross-day flag. Four save-time
 * criteria rules keep the times in order, an editor-state rule greys out the overtime fields while
 * IsJiaban is off, and the IsJiaban and JiabanLeixing setters keep JiabanGongshibi in step. The
 * automatic sign-in and sign-out flags are taken from the item's employee, at construction or when
 * DiaobanTiaoxiuItem is assigned.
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

namespace HR.Module.Kaoqin
{
    /// <summary>
    /// The rules run on save and compare times of day: on at 08:00, a break from 12:00 to 13:00 and
    /// off at 17:00 passes all four. A break start of 00:00 means no break and waives the two rules
    /// on QijianXiuxiKaishi, while the off-duty check against the break is waived by a break end of
    /// 00:00 instead. IsKuatian waives every rule, so a segment from 22:00 to 06:00 saves only with
    /// it set.
    /// </summary>
    [DefaultClassOptions]
    [RuleCriteria("Crtier_DiaobanTiaoxiuBanduan_QijianXiuxiJieshuGreaterThanQijianXiuxiKaishi ", DefaultContexts.Save, "QijianXiuxiJieshu > QijianXiuxiKaishi OR (QijianXiuxiKaishi = #00:00# OR IsKuatian = true)", "中间休息结束时间应大于中间休息开始时间")]
    [RuleCriteria("Crtier_DiaobanTiaoxiuBanduan_QijianXiuxiKaishiGreaterThanShangbanShijian", DefaultContexts.Save, "QijianXiuxiKaishi > ShangbanShijian OR (QijianXiuxiKaishi = #00:00# OR IsKuatian = true)", "中间休息开始时间应大于上班时间")]
    [RuleCriteria("Crtier_DiaobanTiaoxiuBanduan_XiabanShijianGreaterThanQijianXiuxiJieshu", DefaultContexts.Save, "XiabanShijian > QijianXiuxiJieshu OR (QijianXiuxiJieshu = #00:00# OR IsKuatian = true)", "中间休息结束时间应小于下班时间")]
    [RuleCriteria("Crtier_DiaobanTiaoxiuBanduan_XiabanShijianGreaterThanShangbanShijian ", DefaultContexts.Save, "XiabanShijian > ShangbanShijian OR (IsKuatian = true)", "下班时间应大于上班时间")]
    [CustomAttribute("Caption", "新班段")]
    [EditorStateRule("EditorStateRule_DiaobanTiaoxiuBanduan_IsJiaban", "JiabanLeixing;JiabanGongshibi", DevExpress.ExpressApp.ConditionalEditorState.EditorState.Disabled, "IsJiaban=false", ViewType.Any)]

    public class DiaobanTiaoxiuBanduan : BaseObject
    {
        public DiaobanTiaoxiuBanduan(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// In XPO this runs only for a newly created object, not on load; the chain of null checks
        /// leaves both flags false when the segment has no item yet, or the item has no swap record
        /// or employee.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            if (DiaobanTiaoxiuItem != null && DiaobanTiaoxiuItem.DiaobanTiaoxiu != null && DiaobanTiaoxiuItem.DiaobanTiaoxiu.Yuangong != null && DiaobanTiaoxiuItem.DiaobanTiaoxiu.Yuangong.ZidongQianka)
            {
                ZidongQiandao = true;
                ZidongQiantui = true;
            }
        }

        [Association("FK_DiaobanTiaoxiuItem_BanduanMX")]
        [CustomAttribute("Caption", "调班调休项目")]
        public DiaobanTiaoxiuItem DiaobanTiaoxiuItem
        {
            get { return GetPropertyValue<DiaobanTiaoxiuItem>("DiaobanTiaoxiuItem"); }
            set
            {
                // IsLoading is true while XPO fills the object from the database, so flags a user
                // turned off aren't switched on again at every load; this code only ever turns
                // them on, never off.
                SetPropertyValue<DiaobanTiaoxiuItem>("DiaobanTiaoxiuItem", value);
                // A new segment gets its item when it is added to the item's list, after
                // AfterConstruction, so the employee's automatic punching is taken here.
                if (!IsLoading && value != null && value.DiaobanTiaoxiu != null && value.DiaobanTiaoxiu.Yuangong != null && value.DiaobanTiaoxiu.Yuangong.ZidongQianka)
                {
                    ZidongQiandao = true;
                    ZidongQiantui = true;
                }
            }
        }

        [CustomAttribute("Caption", "上班时间")]
        [CustomAttribute("EditMask", "00:00")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        public TimeSpan ShangbanShijian
        {
            get { return GetPropertyValue<TimeSpan>("ShangbanShijian"); }
            set { SetPropertyValue<TimeSpan>("ShangbanShijian", value); }
        }

        [CustomAttribute("Caption", "下班时间")]
        [CustomAttribute("EditMask", "00:00")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        public TimeSpan XiabanShijian
        {
            get { return GetPropertyValue<TimeSpan>("XiabanShijian"); }
            set { SetPropertyValue<TimeSpan>("XiabanShijian", value); }
        }

        /// <summary>
        /// The four sign-in and sign-out bounds are stored as entered; nothing here checks them
        /// against ShangbanShijian or XiabanShijian.
        /// </summary>
        [CustomAttribute("Caption", "开始签到时间")]
        [CustomAttribute("EditMask", "00:00")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        public System.TimeSpan KaishiQiandaoShijian
        {
            get { return GetPropertyValue<TimeSpan>("KaishiQiandaoShijian"); }
            set { SetPropertyValue<TimeSpan>("KaishiQiandaoShijian", value); }
        }

        [CustomAttribute("Caption", "结束签到时间")]
        [CustomAttribute("EditMask", "00:00")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        public System.TimeSpan JieshuQiandaoShijian
        {
            get { return GetPropertyValue<TimeSpan>("JieshuQiandaoShijian"); }
            set { SetPropertyValue<TimeSpan>("JieshuQiandaoShijian", value); }
        }

        [CustomAttribute("Caption", "开始签退时间")]
        [CustomAttribute("EditMask", "00:00")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        public System.TimeSpan KaishiQiantuiShijian
        {
            get { return GetPropertyValue<TimeSpan>("KaishiQiantuiShijian"); }
            set { SetPropertyValue<TimeSpan>("KaishiQiantuiShijian", value); }
        }

        [CustomAttribute("Caption", "结束签退时间")]
        [CustomAttribute("EditMask", "00:00")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        public System.TimeSpan JieshuQiantuiShijian
        {
            get { return GetPropertyValue<TimeSpan>("JieshuQiantuiShijian"); }
            set { SetPropertyValue<TimeSpan>("JieshuQiantuiShijian", value); }
        }

        [CustomAttribute("Caption", "自动签到")]
        public bool ZidongQiandao
        {
            get { return GetPropertyValue<bool>("ZidongQiandao"); }
            set { SetPropertyValue<bool>("ZidongQiandao", value); }
        }

        [CustomAttribute("Caption", "自动签退")]
        public bool ZidongQiantui
        {
            get { return GetPropertyValue<bool>("ZidongQiantui"); }
            set { SetPropertyValue<bool>("ZidongQiantui", value); }
        }


        /// <summary>
        /// ImmediatePostData sends each change at once, so the class's editor-state rule enables or
        /// disables JiabanLeixing and JiabanGongshibi while the user is still editing.
        /// </summary>
        [CustomAttribute("Caption", "是否加班")]
        [ImmediatePostData]
        public bool IsJiaban
        {
            get { return GetPropertyValue<bool>("IsJiaban"); }
            set
            {
                // Only a switch from true to false clears the overtime type and zeroes the ratio,
                // before the flag itself is stored; both are written straight to the property
                // store, so the JiabanLeixing setter's logic doesn't run. Setting false when
                // already false, or loading, leaves them alone.
                if (!IsLoading && value != IsJiaban && !value)
                {
                    SetPropertyValue<JiabanLeixing>("JiabanLeixing", null);
                    SetPropertyValue<decimal>("JiabanGongshibi", 0);
                }


                SetPropertyValue<bool>("IsJiaban", value);
            }
        }

        [CustomAttribute("Caption", "加班类型")]
        [ImmediatePostData]
        public JiabanLeixing JiabanLeixing
        {
            get { return GetPropertyValue<JiabanLeixing>("JiabanLeixing"); }
            set
            {

                // While loading, stored values pass through untouched, so a saved ratio isn't
                // replaced by the type's current one.
                if (!IsLoading)
                {
                    // Compared before the new type is stored, since afterwards JiabanLeixing would
                    // already equal value. Picking a type whose Gongshibi is 1.5 sets the ratio to
                    // 1.5, while assigning the same type again keeps a ratio the user edited by
                    // hand.
                    if (value != JiabanLeixing && value != null)
                    {
                        SetPropertyValue<decimal>("JiabanGongshibi", value.Gongshibi);
                    }
                    else if (value == null)
                    {
                        SetPropertyValue<decimal>("JiabanGongshibi", 0);
                    }
                }

                SetPropertyValue<JiabanLeixing>("JiabanLeixing", value);
            }
        }

        /// <summary>
        /// Copied from the overtime type but open to manual override; shown with the g0 format and
        /// edited with two decimals.
        /// </summary>
        [CustomAttribute("Caption", "加班工时比")]
        [CustomAttribute("DisplayFormat", "{0:g0}")]
        [CustomAttribute("EditMask", "f2")]
        public decimal JiabanGongshibi
        {
            get { return GetPropertyValue<decimal>("JiabanGongshibi"); }
            set { SetPropertyValue<decimal>("JiabanGongshibi", value); }
        }

        [CustomAttribute("Caption", "中间休息开始")]
        [CustomAttribute("EditMask", "00:00")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        public System.TimeSpan QijianXiuxiKaishi
        {
            get { return GetPropertyValue<TimeSpan>("QijianXiuxiKaishi"); }
            set { SetPropertyValue<TimeSpan>("QijianXiuxiKaishi", value); }
        }

        [CustomAttribute("Caption", "中间休息结束")]
        [CustomAttribute("EditMask", "00:00")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        public System.TimeSpan QijianXiuxiJieshu
        {
            get { return GetPropertyValue<TimeSpan>("QijianXiuxiJieshu"); }
            set { SetPropertyValue<TimeSpan>("QijianXiuxiJieshu", value); }
        }

        [CustomAttribute("Caption", "备注信息")]
        public string Beizhu
        {
            get { return GetPropertyValue<string>("Beizhu"); }
            set { SetPropertyValue<string>("Beizhu", value); }
        }

        /// <summary>
        /// Waives every ordering rule on the class, for segments that run past midnight.
        /// </summary>
        [CustomAttribute("Caption", "是否跨天")]
        public bool IsKuatian
        {
            get { return GetPropertyValue<bool>("IsKuatian"); }
            set { SetPropertyValue<bool>("IsKuatian", value); }
        }

    }
}
