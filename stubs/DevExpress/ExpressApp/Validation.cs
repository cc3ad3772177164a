// Stand-in for XAF validation: the rule attributes and their check on Save.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;

namespace DevExpress.Persistent.Validation
{
    public enum DefaultContexts { Save, Delete }

    public abstract class RuleBaseAttribute : Attribute
    {
        protected RuleBaseAttribute(string id, DefaultContexts context, string message) { Id = id; Context = context; CustomMessageTemplate = message; }
        public string Id { get; }
        public DefaultContexts Context { get; }
        public string CustomMessageTemplate { get; }
        internal abstract bool IsBroken(object obj, PropertyInfo member, ObjectSpace os);
        internal static bool IsEmpty(object v) => v == null || v is string s && s.Trim() == "" || v is DateTime d && d == DateTime.MinValue;
        internal static bool Same(object a, object b) => Equals(a, b) || a is DevExpress.Persistent.BaseImpl.BaseObject x && b is DevExpress.Persistent.BaseImpl.BaseObject y && x.Oid != Guid.Empty && x.Oid == y.Oid;
        internal static bool AnyOther(object obj, ObjectSpace os, string[] names)
        {
            var t = obj.GetType();
            var props = names.Select(n => t.GetProperty(n.Trim())).ToArray();
            var vals = props.Select(p => p.GetValue(obj, null)).ToArray();
            if (vals.Any(IsEmpty)) return false;
            foreach (var o in os.GetObjects(t, null))
                if (!ReferenceEquals(o, obj) && !Same(o, obj) && props.Select((p, i) => Same(p.GetValue(o, null), vals[i])).All(b => b)) return true;
            return false;
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class RuleRequiredFieldAttribute : RuleBaseAttribute
    {
        public RuleRequiredFieldAttribute(string id, DefaultContexts context, string message) : base(id, context, message) { }
        internal override bool IsBroken(object obj, PropertyInfo m, ObjectSpace os) => IsEmpty(m.GetValue(obj, null));
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class RuleUniqueValueAttribute : RuleBaseAttribute
    {
        public RuleUniqueValueAttribute(string id, DefaultContexts context, string message) : base(id, context, message) { }
        internal override bool IsBroken(object obj, PropertyInfo m, ObjectSpace os) => AnyOther(obj, os, new[] { m.Name });
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RuleCriteriaAttribute : RuleBaseAttribute
    {
        public RuleCriteriaAttribute(string id, DefaultContexts context, string criteria, string message) : base(id, context, message) { Criteria = criteria; }
        public string Criteria { get; }
        internal override bool IsBroken(object obj, PropertyInfo m, ObjectSpace os) => !CriteriaOperator.Parse(Criteria).Fit(obj);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RuleCombinationOfPropertiesIsUniqueAttribute : RuleBaseAttribute
    {
        public RuleCombinationOfPropertiesIsUniqueAttribute(string id, DefaultContexts context, string targetProperties, string message) : base(id, context, message) { TargetProperties = targetProperties; }
        public string TargetProperties { get; }
        internal override bool IsBroken(object obj, PropertyInfo m, ObjectSpace os) => AnyOther(obj, os, TargetProperties.Split(',', ';'));
    }

    public class ValidationException : UserFriendlyException
    {
        internal ValidationException(IList<string> messages) : base(new Exception(string.Join(Environment.NewLine, messages))) { }
    }

    internal static class Validator
    {
        internal static List<string> BrokenRules(object obj, ObjectSpace os, DefaultContexts context)
        {
            var r = new List<string>();
            if (obj == null) return r;
            var t = obj.GetType();
            foreach (RuleBaseAttribute a in t.GetCustomAttributes(typeof(RuleBaseAttribute), true))
                if (a.Context == context && a.IsBroken(obj, null, os)) r.Add(a.CustomMessageTemplate);
            foreach (var p in t.GetProperties())
                foreach (RuleBaseAttribute a in p.GetCustomAttributes(typeof(RuleBaseAttribute), true))
                    if (a.Context == context && a.IsBroken(obj, p, os)) r.Add(a.CustomMessageTemplate);
            return r;
        }

        internal static void Validate(IEnumerable<object> objects, ObjectSpace os, DefaultContexts context)
        {
            var r = objects.SelectMany(o => BrokenRules(o, os, context)).ToList();
            if (r.Count > 0) throw new ValidationException(r);
        }
    }
}
