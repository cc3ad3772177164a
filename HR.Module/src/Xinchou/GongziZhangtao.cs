/*
 * Defines a persistent salary account linking one employee to that employee's pay amounts and
 * flags. The Yuangong lookup draws from DataSourceForYuangong, which asks
 * GetGongziZhangtaoYuangongIds for the employees that already have an account and filters them
 * out. A unique-value rule on save catches any duplicate that gets past the lookup. An editor
 * state rule disables JishuiGongzi while ShijiJishui is true.
 */
using System.Linq;
using System.Text;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DevExpress.ExpressApp;
using HR.Module.Renshi;
using DevExpress.ExpressApp.ConditionalEditorState;
using System.ComponentModel;

namespace HR.Module.Xinchou
{
    [DefaultClassOptions]

    [NavigationItem("工资管理")]
    [Custom("Caption", "工资账套")]

    [EditorStateRule("Disabled_GongziZhangtao_Yuangong"
        , "Yuangong"
        , EditorState.Disabled
        , "Oid+'' != '00000000-0000-0000-0000-000000000000'"
        , ViewType.Any
        , "不允许修改员工")]

    [EditorStateRule("Disabled_GongziZhangtao_JishuiGongzi"
        , "JishuiGongzi"
        , EditorState.Disabled
        , "ShijiJishui=true"
        , ViewType.Any)]

    public class GongziZhangtao : BaseObject
    {
        public GongziZhangtao(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// On save the record needs an employee, and no two accounts may point to the same one;
        /// NoForeignKey keeps XPO from creating a database foreign key for this reference, and the
        /// editor's choices come from DataSourceForYuangong.
        /// </summary>
        [Custom("Caption", "员工")]
        [RuleUniqueValue("RuleUniqueValue_Yuangong_GongziZhangtao",
            DefaultContexts.Save, "一个员工仅可以创建一个工资账套")]
        [RuleRequiredField("RuleRequired_Yuangong_GongziZhangtao", 
            DefaultContexts.Save, "必须选择员工")]
        [NoForeignKey]
        [DataSourceProperty("DataSourceForYuangong")]
        public Yuangong Yuangong
        {
            get
            {
                return GetPropertyValue<Yuangong>("Yuangong");
            }
            set
            {
                SetPropertyValue<Yuangong>("Yuangong", value);
            }
        }

        /// <summary>
        /// Delayed and hidden from views, so it serves as the Yuangong lookup source; while the
        /// object loads it returns null instead of querying.
        /// </summary>
        [DelayedAttribute(), Browsable(false)]
        public XPCollection<Yuangong> DataSourceForYuangong
        {
            get
            {
                if (!IsLoading)
                {
                    // Builds "not oid in ('{id1}','{id2}')", which excludes every employee that
                    // already has an account. With no accounts there is no list, and every
                    // employee is offered.
                    string noids = GetGongziZhangtaoYuangongIds(Session);
                    return new XPCollection<Yuangong>(Session, noids == "" ? null : CriteriaOperator.Parse("not oid in (" + noids + ")"));
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// Loads every GongziZhangtao in the session and writes each linked employee's Oid as
        /// '{guid}' followed by a comma, and the final Substring drops the trailing comma. For two
        /// accounts with employees a and b it returns '{a}','{b}'; with no accounts it returns an
        /// empty string, and accounts without an employee add nothing.
        /// </summary>
        public static string GetGongziZhangtaoYuangongIds(Session Session)
        {
            XPCollection<GongziZhangtao> gongzizhangtaoXPC = new XPCollection<GongziZhangtao>(Session);
            System.Text.StringBuilder sbYuangongids = new System.Text.StringBuilder();
            // Doubled braces are literal braces in a format string, so the Guid ends up in single
            // braces inside the quotes.
            string formater = "'{{{0}}}',";
            if (gongzizhangtaoXPC != null && gongzizhangtaoXPC.Count > 0)
            {
                foreach (GongziZhangtao gongzizhangtao in gongzizhangtaoXPC)
                {
                    if (gongzizhangtao.Yuangong != null)
                    {
                        sbYuangongids.AppendFormat(formater, gongzizhangtao.Yuangong.Oid);
                    }
                }
                return sbYuangongids.ToString().Substring(0, sbYuangongids.Length - 1);
            }
            return "";
        }

        /// <summary>
        /// All pay amounts here are decimals that start at zero on a new account, and none is
        /// computed from another in this class.
        /// </summary>
        [Custom("Caption", "基本工资")]
        public decimal GangweiGongzi
        {
            get
            {
                return GetPropertyValue<decimal>("GangweiGongzi");
            }
            set
            {
                SetPropertyValue<decimal>("GangweiGongzi", value);
            }
        }
        [Custom("Caption", "岗位津贴")]
        public decimal GangweiJintie
        {
            get
            {
                return GetPropertyValue<decimal>("GangweiJintie");
            }
            set
            {
                SetPropertyValue<decimal>("GangweiJintie", value);
            }
        }

        [Custom("Caption", "级别工资")]
        public decimal JibieGongzi
        {
            get
            {
                return GetPropertyValue<decimal>("JibieGongzi");
            }
            set
            {
                SetPropertyValue<decimal>("JibieGongzi", value);
            }
        }
        [Custom("Caption", "工龄工资")]
        public decimal GonglingGongzi
        {
            get
            {
                return GetPropertyValue<decimal>("GonglingGongzi");
            }
            set
            {
                SetPropertyValue<decimal>("GonglingGongzi", value);
            }
        }

        [Custom("Caption", "学历津贴")]
        public decimal XueliJintie
        {
            get
            {
                return GetPropertyValue<decimal>("XueliJintie");
            }
            set
            {
                SetPropertyValue<decimal>("XueliJintie", value);
            }
        }
        /// <summary>
        /// Disabled in the editor while ShijiJishui is true, by the class's second editor state
        /// rule; disabling the editor does not change the stored value.
        /// </summary>
        [Custom("Caption", "计税工资")]
        public decimal JishuiGongzi
        {
            get
            {
                return GetPropertyValue<decimal>("JishuiGongzi");
            }
            set
            {
                SetPropertyValue<decimal>("JishuiGongzi", value);
            }
        }
        /// <summary>
        /// JijianBiaozhi, TichengBiaozhi and ShijiJishui are plain bools, so a new account starts
        /// with all three false.
        /// </summary>
        [Custom("Caption", "是否包括计件")]
        public bool JijianBiaozhi
        {
            get
            {
                return GetPropertyValue<bool>("JijianBiaozhi");
            }
            set
            {
                SetPropertyValue<bool>("JijianBiaozhi", value);
            }
        }
        [Custom("Caption", "是否包括提成")]
        public bool TichengBiaozhi
        {
            get
            {
                return GetPropertyValue<bool>("TichengBiaozhi");
            }
            set
            {
                SetPropertyValue<bool>("TichengBiaozhi", value);
            }
        }
        [Custom("Caption", "是否按实际收入计税")]
        public bool ShijiJishui
        {
            get
            {
                return GetPropertyValue<bool>("ShijiJishui");
            }
            set
            {
                SetPropertyValue<bool>("ShijiJishui", value);
            }
        }
    }
}
