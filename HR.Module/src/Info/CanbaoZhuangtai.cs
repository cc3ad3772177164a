/*
 * Defines a persistent lookup record with a display name and a JisuanGongzi flag, both stored
 * through XPO's GetPropertyValue and SetPropertyValue and shown in the XAF UI under their
 * captions.
 */
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo.DB;

namespace HR.Module.Info
{
    [DefaultClassOptions]
    [Custom("Caption", "参保状态")]
    public class CanbaoZhuangtai : BaseObject
    {
        public CanbaoZhuangtai(Session session)
            : base(session)
        {
        }

        [Custom("Caption", "名称")]
        public string Name
        {
            get
            {
                return GetPropertyValue<string>("Name");
            }
            set
            {
                SetPropertyValue<string>("Name", value);
            }
        }
        /// <summary>
        /// A plain bool, so a new record starts with false and the flag stays off until a user
        /// ticks it.
        /// </summary>
        [Custom("Caption", "参与计算工资")]
        public bool JisuanGongzi
        {
            get
            {
                return GetPropertyValue<bool>("JisuanGongzi");
            }
            set
            {
                SetPropertyValue<bool>("JisuanGongzi", value);
            }
        }
    }
}
