/*
 * Defines a persistent position record arranged as a tree: each record points at its parent and
 * lists its children through one XPO association, and it implements IHCategory and ITreeNode so
 * XAF can show the records as a hierarchy. Besides the tree links it stores a name, a level
 * reference, a required department, a headcount, remarks and an attached file. Assigning a parent
 * outside of loading walks up the chain from the new parent and refuses any assignment that would
 * make the record its own ancestor.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using System.ComponentModel;
using DevExpress.Persistent.Base.General;
using DevExpress.ExpressApp;

namespace HR.Module.Info
{
    [DefaultClassOptions]
    [DefaultProperty("Name")]
    [Custom("Caption", "职位")]
    [NavigationItem("组织架构")]
    public class Zhiwei : BaseObject, IHCategory
    {
        public Zhiwei(Session session)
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
        
        [Custom("Caption", "职位级别")]
        public ZhiweiJibie ZhiweiJibie
        {
            get
            {
                return GetPropertyValue<ZhiweiJibie>("ZhiweiJibie");
            }
            set
            {
                SetPropertyValue<ZhiweiJibie>("ZhiweiJibie", value);
            }
        }

        /// <summary>
        /// Save validation rejects a record without a Bumen and shows the rule's message.
        /// </summary>
        [Custom("Caption", "所属部门")]
        [RuleRequiredField("Required_Zhiwei_Bumen",
            DefaultContexts.Save, "请选择部门")]
        public Bumen Bumen
        {
            get
            {
                return GetPropertyValue<Bumen>("Bumen");
            }
            set
            {
                SetPropertyValue<Bumen>("Bumen", value);
            }
        }

        [Custom("Caption", "定岗人数"),
        Custom("EditMask", "d")]
        public decimal Renshu
        {
            get
            {
                return GetPropertyValue<decimal>("Renshu");
            }
            set
            {
                SetPropertyValue<decimal>("Renshu", value);
            }
        }

        /// <summary>
        /// Walks from obj up through the Parent links and throws if it reaches this record; a null
        /// obj ends the walk at once. For example, with B under A, setting A.Parent to B visits B,
        /// then A, and throws; assigning a record as its own parent throws on the first step.
        /// </summary>
        void CheckCircularReferences(Zhiwei obj)
        {
            Zhiwei temp = obj;
            while (temp != null)
            {
                if (temp == this)
                {
                    throw new UserFriendlyException(ExceptionId.CircularReferencingObjectAssigned);
                }
                temp = temp.Parent;
            }
        }


        /// <summary>
        /// Sets Name through the property, so the value goes into XPO's property store and change
        /// tracking.
        /// </summary>
        public Zhiwei(Session session, String name)
            : this(session)
        {
            this.Name = name;
        }
        
        /// <summary>
        /// Both ends use the same association name, which is how XPO pairs this collection with
        /// Parent and keeps the two in step.
        /// </summary>
        [Association("ZhiweiParent-ZhiweiChild")]
        public XPCollection<Zhiwei> Children
        {
            get
            {
                return GetCollection<Zhiwei>("Children");
            }
        }
        [PersistentAttribute, Association("ZhiweiParent-ZhiweiChild")]
        [Custom("Caption", "直属上级")]
        public Zhiwei Parent
        {
            get
            {
                return GetPropertyValue<Zhiwei>("Parent");
            }
            set
            {
                // IsLoading is true while XPO fills the object from the database, so stored parent
                // links are taken as they are and not walked.
                if (!IsLoading)
                {
                    CheckCircularReferences(value);
                }
                SetPropertyValue<Zhiwei>("Parent", value);
                OnChanged("Parent");
            }
        }
        IBindingList ITreeNode.Children
        {
            get { return Children; }
        }
        ITreeNode IHCategory.Parent
        {
            get { return this.Parent; }
            // A node that is not a Zhiwei becomes null through the as cast, which clears the
            // parent instead of failing.
            set { Parent = value as Zhiwei; }
        }
        ITreeNode ITreeNode.Parent
        {
            get { return Parent; }
        }

        [Custom("Caption", "岗位备注")]
        [Size(500)]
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

        [Custom("Caption", "岗位说明")]
        public FileData FileData
        {
            get
            {
                return GetPropertyValue<FileData>("FileData");
            }
            set
            {
                SetPropertyValue<FileData>("FileData", value);
            }
        }
    }
}
