/*
 * Persistent shift segment (班段) that belongs to one Banci and carries its working hours, sign-in
 * and sign-out windows, a midday break and optional overtime settings, with all times held as
 * TimeSpan time-of-day values. Four RuleCriteria checked on Save require the order start < break
 * start < break end < end. The break checks are skipped when the break time is 00:00, and every
 * check is skipped when IsKuatian is set. The setters of IsJiabanBanduan and JiabanLeixing keep
 * JiabanGongshibi in step with the chosen overtime type, and an EditorStateRule disables the type
 * and ratio editors whenever IsJiabanBanduan is false.
 */
using System;
using DevExpress.Xpo;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Validation;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.ConditionalEditorState;

namespace HR.Module.Kaoqin
{
    /// <summary>
    /// 班段
    /// </summary>
    [DevExpress.Xpo.CustomAttribute("Caption", "班段")]
    [System.ComponentModel.DefaultProperty("Mingcheng")]
    [DevExpress.Persistent.Validation.RuleCriteria("Crtier_Banduan_XiabanShijianGreaterThanShangbanShijian", DevExpress.Persistent.Validation.DefaultContexts.Save, "XiabanShijian > ShangbanShijian OR (IsKuatian = true)", "下班时间应大于上班时间")]
    [DevExpress.Persistent.Validation.RuleCriteria("Crtier_Banduan_QijianXiuxiKaishiGreaterThanShangbanShijian", DevExpress.Persistent.Validation.DefaultContexts.Save, "QijianXiuxiKaishi > ShangbanShijian OR (QijianXiuxiKaishi = #00:00# OR IsKuatian = true)", "中间休息开始时间应大于上班时间")]
    [DevExpress.Persistent.Validation.RuleCriteria("Crtier_Banduan_QijianXiuxiJieshuGreaterThanQijianXiuxiKaishi ", DevExpress.Persistent.Validation.DefaultContexts.Save, "QijianXiuxiJieshu > QijianXiuxiKaishi OR (QijianXiuxiKaishi = #00:00# OR IsKuatian = true)", "中间休息结束时间应大于中间休息开始时间")]
    [DevExpress.Persistent.Validation.RuleCriteria("Crtier_Banduan_XiabanShijianGreaterThanQijianXiuxiJieshu", DevExpress.Persistent.Validation.DefaultContexts.Save, "XiabanShijian > QijianXiuxiJieshu OR (QijianXiuxiJieshu = #00:00# OR IsKuatian = true)", "中间休息结束时间应小于下班时间")]
    [DevExpress.ExpressApp.ConditionalEditorState.EditorStateRule("EditorStateRule_Banduan_IsJiabanBanduan", "JiabanLeixing;JiabanGongshibi", DevExpress.ExpressApp.ConditionalEditorState.EditorState.Disabled, "IsJiabanBanduan=false", DevExpress.ExpressApp.ViewType.Any)]
    [DevExpress.Persistent.Base.DefaultClassOptions]

    public class Banduan : DevExpress.Persistent.BaseImpl.BaseObject
    {
        public Banduan(DevExpress.Xpo.Session session)
            : base(session)
        {
        }

        // AfterConstruction runs once when a new segment is created, not when an existing row is
        // loaded, so only new records default IsQiyong to true.
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            
            IsQiyong = true;
        }

        // XPO pairs this reference with the collection in Banci that carries the same association
        // name, FK_Banci_BanduanMX. Setting it therefore places the segment in that shift's list,
        // and the name must stay identical on both sides.
        [DevExpress.Xpo.Association("FK_Banci_BanduanMX")]
        [DevExpress.Xpo.CustomAttribute("Caption", "班次")]
        public Banci Banci
        {
            get
            {
                return GetPropertyValue<Banci>("Banci");
            }
            set
            {
                SetPropertyValue<Banci>("Banci", value);
            }
        }

        // Segment name is the DefaultProperty, so it is the text shown when a segment appears in
        // lookups and references.
        [DevExpress.Xpo.CustomAttribute("Caption", "班段名称")]
        public string Mingcheng
        {
            get
            {
                return GetPropertyValue<string>("Mingcheng");
            }
            set
            {
                SetPropertyValue<string>("Mingcheng", value);
            }
        }

        // Browsable(false) hides the enabled flag from generated views, so it changes only from
        // code; it starts as true through AfterConstruction.
        [DevExpress.Xpo.CustomAttribute("Caption", "是否启用")]
        [System.ComponentModel.Browsable(false)]
        public bool IsQiyong
        {
            get
            {
                return GetPropertyValue<bool>("IsQiyong");
            }
            set
            {
                SetPropertyValue<bool>("IsQiyong", value);
            }
        }

        // The save rules compare these times directly. Start 08:00, break 12:00–13:00 and end
        // 17:00 pass every check, while a night segment of 22:00–06:00 fails "end > start" unless
        // IsKuatian is true.
        [DevExpress.Xpo.CustomAttribute("Caption", "上班时间")]
        [DevExpress.Xpo.CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [DevExpress.Xpo.CustomAttribute("EditMask", "00:00")]
        public TimeSpan ShangbanShijian
        {
            get
            {
                return GetPropertyValue<TimeSpan>("ShangbanShijian");
            }
            set
            {
                SetPropertyValue<TimeSpan>("ShangbanShijian", value);
            }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "下班时间")]
        [DevExpress.Xpo.CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [DevExpress.Xpo.CustomAttribute("EditMask", "00:00")]
        public TimeSpan XiabanShijian
        {
            get
            {
                return GetPropertyValue<TimeSpan>("XiabanShijian");
            }
            set
            {
                SetPropertyValue<TimeSpan>("XiabanShijian", value);
            }
        }

        // The sign-in and sign-out window times are stored only. No rule ties them to
        // ShangbanShijian, XiabanShijian or each other, so any values save.
        [DevExpress.Xpo.CustomAttribute("Caption", "开始签到时间")]
        [DevExpress.Xpo.CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [DevExpress.Xpo.CustomAttribute("EditMask", "00:00")]
        public TimeSpan KaishiQiandaoShijian
        {
            get
            {
                return GetPropertyValue<TimeSpan>("KaishiQiandaoShijian");
            }
            set
            {
                SetPropertyValue<TimeSpan>("KaishiQiandaoShijian", value);
            }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "结束签到时间")]
        [DevExpress.Xpo.CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [DevExpress.Xpo.CustomAttribute("EditMask", "00:00")]
        public TimeSpan JieshuQiandaoShijian
        {
            get
            {
                return GetPropertyValue<TimeSpan>("JieshuQiandaoShijian");
            }
            set
            {
                SetPropertyValue<TimeSpan>("JieshuQiandaoShijian", value);
            }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "开始签退时间")]
        [DevExpress.Xpo.CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [DevExpress.Xpo.CustomAttribute("EditMask", "00:00")]
        public TimeSpan KaishiQiantuiShijian
        {
            get
            {
                return GetPropertyValue<TimeSpan>("KaishiQiantuiShijian");
            }
            set
            {
                SetPropertyValue<TimeSpan>("KaishiQiantuiShijian", value);
            }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "结束签退时间")]
        [DevExpress.Xpo.CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [DevExpress.Xpo.CustomAttribute("EditMask", "00:00")]
        public TimeSpan JieshuQiantuiShijian
        {
            get
            {
                return GetPropertyValue<TimeSpan>("JieshuQiantuiShijian");
            }
            set
            {
                SetPropertyValue<TimeSpan>("JieshuQiantuiShijian", value);
            }
        }

        // Automatic sign-in and sign-out flags are stored only; this class does not act on them.
        [DevExpress.Xpo.CustomAttribute("Caption", "自动签到")]
        public bool ZidongQiandao
        {
            get
            {
                return GetPropertyValue<bool>("ZidongQiandao");
            }
            set
            {
                SetPropertyValue<bool>("ZidongQiandao", value);
            }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "自动签退")]
        public bool ZidongQiantui
        {
            get
            {
                return GetPropertyValue<bool>("ZidongQiantui");
            }
            set
            {
                SetPropertyValue<bool>("ZidongQiantui", value);
            }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "备注信息")]
        public string Beizhu
        {
            get
            {
                return GetPropertyValue<string>("Beizhu");
            }
            set
            {
                SetPropertyValue<string>("Beizhu", value);
            }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "是否加班")]
        [DevExpress.Persistent.Base.ImmediatePostData]//需设置为立即传送模式，否则加班工时比设置有问题
        public bool IsJiabanBanduan
        {
            get
            {
                return GetPropertyValue<bool>("IsJiabanBanduan");
            }
            set
            {
                // IsLoading is true while XPO fills the object from the database, so the clearing
                // below runs only for changes made after loading.
                if (!IsLoading) 
                {
                    // Only a switch from true to false clears the overtime data: the type becomes
                    // null and the ratio 0. Both are written through SetPropertyValue, so
                    // JiabanLeixing's own setter logic does not run. Switching to true, or
                    // assigning the current value again, leaves both untouched.
                    if (value != IsJiabanBanduan && !value)
                    {
                        SetPropertyValue<JiabanLeixing>("JiabanLeixing", null);
                        SetPropertyValue<decimal>("JiabanGongshibi", 0);
                    }
                        
                }
                 
                SetPropertyValue<bool>("IsJiabanBanduan", value);
            }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "加班类型")]
        [DevExpress.Persistent.Base.ImmediatePostData]//需设置为立即传送模式
        public JiabanLeixing JiabanLeixing
        {
            get
            {
                return GetPropertyValue<JiabanLeixing>("JiabanLeixing");
            }
            set
            {
                // The guard keeps a database load from running the copy below. A saved,
                // hand-edited ratio, such as 2.0 against a type whose Gongshibi is 1.5, therefore
                // stays as stored instead of being reset while the object loads.
                if (!IsLoading) 
                {
                    // A newly picked type copies its Gongshibi into the ratio, e.g. a type with
                    // 1.5 sets JiabanGongshibi to 1.5, which the user can still edit afterwards.
                    // Assigning null sets the ratio to 0, and the same type again keeps it.
                    if (value != JiabanLeixing && value!=null)
                    {
                        SetPropertyValue<decimal>("JiabanGongshibi", value.Gongshibi);
                    }
                    else if (value == null)
                    {
                        SetPropertyValue<decimal>("JiabanGongshibi", 0);
                    }
                }
                
                // The type is stored last so the comparison above still reads the previous type.
                // Storing it first would make value equal JiabanLeixing and skip the ratio copy.
                SetPropertyValue<JiabanLeixing>("JiabanLeixing", value);
            }
        }

        // The ratio is displayed in general format and edited with two decimals. It can be changed
        // freely after a type fills it, and within this class only the two setters above overwrite
        // it.
        [DevExpress.Xpo.CustomAttribute("Caption", "加班工时比")]
        [DevExpress.Xpo.CustomAttribute("DisplayFormat", "{0:g0}")]
        [DevExpress.Xpo.CustomAttribute("EditMask", "f2")]
        public decimal JiabanGongshibi
        {
            get
            {
                return GetPropertyValue<decimal>("JiabanGongshibi");
            }
            set
            {
                SetPropertyValue<decimal>("JiabanGongshibi", value);
            }
        }


        // Cross-day flag. When true it switches off all four save rules, so a segment such as
        // 22:00–06:00 can be saved, and none of its times are checked at all.
        [DevExpress.Xpo.CustomAttribute("Caption", "是否跨天")]
        public bool IsKuatian
        {
            get
            {
                return GetPropertyValue<bool>("IsKuatian");
            }
            set
            {
                SetPropertyValue<bool>("IsKuatian", value);
            }
        }


        // A break start of 00:00 means "no break" to the save rules: rules two and three skip, and
        // rule four skips when the break end is 00:00. A break that truly starts at midnight is
        // treated as no break. With a break start of 00:00 but a break end of 13:00, the
        // end-of-work check against 13:00 still applies.
        [DevExpress.Xpo.CustomAttribute("Caption", "中间休息开始")]
        [DevExpress.Xpo.CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [DevExpress.Xpo.CustomAttribute("EditMask", "00:00")]
        public TimeSpan QijianXiuxiKaishi
        {
            get
            {
                return GetPropertyValue<TimeSpan>("QijianXiuxiKaishi");
            }
            set
            {
                SetPropertyValue<TimeSpan>("QijianXiuxiKaishi", value);
            }
        }

        [DevExpress.Xpo.CustomAttribute("Caption", "中间休息结束")]
        [DevExpress.Xpo.CustomAttribute("DisplayFormat", "{0:hh\\:mm}")]
        [DevExpress.Xpo.CustomAttribute("EditMask", "00:00")]
        public TimeSpan QijianXiuxiJieshu
        {
            get
            {
                return GetPropertyValue<TimeSpan>("QijianXiuxiJieshu");
            }
            set
            {
                SetPropertyValue<TimeSpan>("QijianXiuxiJieshu", value);
            }
        }
    }
}
