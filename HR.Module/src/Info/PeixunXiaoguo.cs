/*
 * Persistent lookup record for 培训效果 (training effect) that holds only a name, given default XAF
 * list and detail views by DefaultClassOptions.
 */
using DevExpress.Xpo;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Validation;
using DevExpress.Data.Filtering;

namespace HR.Module.Info
{
    /// <summary>
    /// 培训效果
    /// </summary>
    [DevExpress.Xpo.CustomAttribute("Caption", "培训效果")]// 设定对象的显示名称
    [DevExpress.Persistent.Base.DefaultClassOptions]
    public class PeixunXiaoguo : DevExpress.Persistent.BaseImpl.BaseObject
    {
        public PeixunXiaoguo(DevExpress.Xpo.Session session)
            : base(session)
        {
        }
        /// <summary>
        /// No required or unique rule applies, so blank or duplicate names can be saved.
        /// </summary>
        [DevExpress.Xpo.CustomAttribute("Caption", "名称")]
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
    }
}
