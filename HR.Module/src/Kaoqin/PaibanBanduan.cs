/*
 * Persists one time segment of a shift schedule (Paiban), linked to it through the
 * FK_Paiban_BanduanMX association. It holds on and off times, sign-in and sign-out windows, auto
 * sign flags, overtime settings and a mid-shift break. Four save rules require the off time after
 * the on time and the break to fall inside the shift. Any rule is skipped when IsKuatian is set,
 * and the break rules are also skipped when the break start or end is 00:00. The IsJiaban and
 * JiabanLeixing setters keep JiabanGongshibi in step with the chosen overtime type, and an
 * editor-state rule disables both overtime fields while IsJiaban is false.
 */
using System;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.ConditionalEditorState;

namespace HR.Module.Kaoqin
{
    /// <summary>
    /// 排班
    /// </summary>
    [CustomAttribute("Caption", "排班班段")]
    [RuleCriteria("Crtier_PaibanBanduan_XiabanShijianGreaterThanShangbanShijian ", DefaultContexts.Save, "XiabanShijian > ShangbanShijian OR (IsKuatian = true)", "下班时间应大于上班时间")]
    [RuleCriteria("Crtier_PaibanBanduan_QijianXiuxiJieshuGreaterThanQijianXiuxiKaishi ", DefaultContexts.Save, "QijianXiuxiJieshu > QijianXiuxiKaishi OR (QijianXiuxiKaishi = #00:00# OR IsKuatian = true)", "中间休息结束时间应大于中间休息开始时间")]
    [RuleCriteria("Crtier_PaibanBanduan_QijianXiuxiKaishiGreaterThanShangbanShijian", DefaultContexts.Save, "QijianXiuxiKaishi > ShangbanShijian OR (QijianXiuxiKaishi = #00:00# OR IsKuatian = true)", "中间休息开始时间应大于上班时间")]
    [RuleCriteria("Crtier_PaibanBanduan_XiabanShijianGreaterThanQijianXiuxiJieshu", DefaultContexts.Save, "XiabanShijian > QijianXiuxiJieshu OR (QijianXiuxiJieshu = #00:00# OR IsKuatian = true)", "中间休息结束时间应小于下班时间")]
    [EditorStateRule("EditorStateRule_PaibanBanduan_IsJiaban", "JiabanLeixing;JiabanGongshibi", EditorState.Disabled, "IsJiaban=false", ViewType.Any)]
    [DefaultClassOptions]
    public class PaibanBanduan : BaseObject
    {
        public PaibanBanduan(Session session) : base(session) { }

        /// <summary>
        /// Adds no defaults, so every TimeSpan starts at zero. A new segment's break of 00:00–00:00
        /// therefore counts as "no break" and passes the break rules.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// XPO pairs both ends of a relationship by this association name, so it must match the
        /// name used on the Paiban side.
        /// </summary>
        [CustomAttribute("Caption", "排班")]
        [Association("FK_Paiban_BanduanMX")]
        public Paiban Paiban
        {
            get { return GetPropertyValue<Paiban>("Paiban"); }
            set { SetPropertyValue<Paiban>("Paiban", value); }
        }

        /// <summary>
        /// 班段
        /// </summary>
        [CustomAttribute("Caption", "班段")]
        [CustomAttribute("AllowEdit", "false")]
        public Banduan Banduan
        {
            get { return GetPropertyValue<Banduan>("Banduan"); }
            set { SetPropertyValue<Banduan>("Banduan", value); }
        }

        /// <summary>
        /// Stored as a time of day from midnight and shown as hh:mm. For an overnight shift such as
        /// 22:00 to 06:00, XiabanShijian is less than ShangbanShijian, so saving only passes when
        /// IsKuatian is true.
        /// </summary>
        [CustomAttribute("Caption", "上班时间")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [CustomAttribute("EditMask", "00:00")]
        public TimeSpan ShangbanShijian
        {
            get { return GetPropertyValue<TimeSpan>("ShangbanShijian"); }
            set { SetPropertyValue<TimeSpan>("ShangbanShijian", value); }
        }

        [CustomAttribute("Caption", "下班时间")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [CustomAttribute("EditMask", "00:00")]
        public TimeSpan XiabanShijian
        {
            get { return GetPropertyValue<TimeSpan>("XiabanShijian"); }
            set { SetPropertyValue<TimeSpan>("XiabanShijian", value); }
        }

        /// <summary>
        /// None of the save rules compares the sign-in or sign-out windows with the shift times, so
        /// any ordering of these four values is accepted.
        /// </summary>
        [CustomAttribute("Caption", "开始签到时间")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [CustomAttribute("EditMask", "00:00")]
        public TimeSpan KaishiQiandaoShijian
        {
            get { return GetPropertyValue<TimeSpan>("KaishiQiandaoShijian"); }
            set { SetPropertyValue<TimeSpan>("KaishiQiandaoShijian", value); }
        }

        [CustomAttribute("Caption", "结束签到时间")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [CustomAttribute("EditMask", "00:00")]
        public TimeSpan JieshuQiandaoShijian
        {
            get { return GetPropertyValue<TimeSpan>("JieshuQiandaoShijian"); }
            set { SetPropertyValue<TimeSpan>("JieshuQiandaoShijian", value); }
        }

        [CustomAttribute("Caption", "开始签退时间")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [CustomAttribute("EditMask", "00:00")]
        public TimeSpan KaishiQiantuiShijian
        {
            get { return GetPropertyValue<TimeSpan>("KaishiQiantuiShijian"); }
            set { SetPropertyValue<TimeSpan>("KaishiQiantuiShijian", value); }
        }

        [CustomAttribute("Caption", "结束签退时间")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [CustomAttribute("EditMask", "00:00")]
        public TimeSpan JieshuQiantuiShijian
        {
            get { return GetPropertyValue<TimeSpan>("JieshuQiantuiShijian"); }
            set { SetPropertyValue<TimeSpan>("JieshuQiantuiShijian", value); }
        }

        /// <summary>
        /// 自动签到
        /// </summary>
        [CustomAttribute("Caption", "自动签到")]
        public bool ZidongQiandao
        {
            get { return GetPropertyValue<bool>("ZidongQiandao"); }
            set { SetPropertyValue<bool>("ZidongQiandao", value); }
        }

        /// <summary>
        /// 自动签退
        /// </summary>
        [CustomAttribute("Caption", "自动签退")]
        public bool ZidongQiantui
        {
            get { return GetPropertyValue<bool>("ZidongQiantui"); }
            set { SetPropertyValue<bool>("ZidongQiantui", value); }
        }

        /// <summary>
        /// ImmediatePostData sends the change at once, so the editor-state rule re-enables or
        /// disables JiabanLeixing and JiabanGongshibi without waiting for the record to be saved.
        /// </summary>
        [ImmediatePostData]
        [CustomAttribute("Caption", "是否加班")]
        public bool IsJiaban
        {
            get { return GetPropertyValue<bool>("IsJiaban"); }
            set
            {
                // While the object is being loaded from storage, the stored values are kept as
                // they are. Clearing happens only on changes made after loading.
                if (!IsLoading)
                {
                    // Runs only on a true-to-false change. The type and ratio are written straight
                    // to the store, so the JiabanLeixing setter's own logic does not run. The flag
                    // is stored last, so IsJiaban still returns the old value during this check.
                    if (value != IsJiaban && value == false)
                    {
                        SetPropertyValue<JiabanLeixing>("JiabanLeixing", null);
                        SetPropertyValue<decimal>("JiabanGongshibi", 0);
                    }
                }
                SetPropertyValue<bool>("IsJiaban", value);
            }
        }

        /// <summary>
        /// ImmediatePostData posts the new type right away, so the copied ratio appears in the view
        /// at once.
        /// </summary>
        [CustomAttribute("Caption", "加班类型")]
        [ImmediatePostData]
        public JiabanLeixing JiabanLeixing
        {
            get { return GetPropertyValue<JiabanLeixing>("JiabanLeixing"); }
            set
            {
                if (!IsLoading)
                {
                    // A different non-null type copies its Gongshibi, so a type with Gongshibi 1.5
                    // sets the ratio to 1.5. Null sets it to 0; the same type again keeps it.
                    if (value != this.JiabanLeixing && value != null)
                    {
                        SetPropertyValue<decimal>("JiabanGongshibi", value.Gongshibi);
                    }
                    else if (value == null)
                    {
                        SetPropertyValue<decimal>("JiabanGongshibi", 0);
                    }
                }
                // Stored after the ratio update, so the comparison above sees the previous type
                // rather than the new value.
                SetPropertyValue<JiabanLeixing>("JiabanLeixing", value);
            }
        }

        /// <summary>
        /// Can be edited by hand after a type is chosen, but is overwritten when another type, or
        /// none, is set outside loading.
        /// </summary>
        [CustomAttribute("Caption", "加班工时比")]
        [CustomAttribute("DisplayFormat", "{0:g0}")]
        [CustomAttribute("EditMask", "f2")]
        public decimal JiabanGongshibi
        {
            get { return GetPropertyValue<decimal>("JiabanGongshibi"); }
            set { SetPropertyValue<decimal>("JiabanGongshibi", value); }
        }

        /// <summary>
        /// Turning this on bypasses all four ordering rules, including the break checks.
        /// </summary>
        [CustomAttribute("Caption", "是否跨天")]
        public bool IsKuatian
        {
            get { return GetPropertyValue<bool>("IsKuatian"); }
            set { SetPropertyValue<bool>("IsKuatian", value); }
        }

        /// <summary>
        /// Worked case: for a shift from 08:00 to 17:00 with a break from 12:00 to 13:00, the
        /// checks 13:00 &gt; 12:00, 12:00 &gt; 08:00 and 17:00 &gt; 13:00 all pass. Leaving both
        /// break times at 00:00 skips the break checks.
        /// </summary>
        [CustomAttribute("Caption", "中间休息开始")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [CustomAttribute("EditMask", "00:00")]
        public TimeSpan QijianXiuxiKaishi
        {
            get { return GetPropertyValue<TimeSpan>("QijianXiuxiKaishi"); }
            set { SetPropertyValue<TimeSpan>("QijianXiuxiKaishi", value); }
        }

        /// <summary>
        /// If the end is 00:00 but the start is not, the rule that the end must come after the
        /// start still applies and fails, unless IsKuatian is true.
        /// </summary>
        [CustomAttribute("Caption", "中间休息结束")]
        [CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [CustomAttribute("EditMask", "00:00")]
        public TimeSpan QijianXiuxiJieshu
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
    }
}
