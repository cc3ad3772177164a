// Stand-in for XAF's type info: captions, visible members and display text read from the attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using DevExpress.Persistent.Base;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp
{
    internal static class Captions
    {
        internal static string Custom(MemberInfo m, string name) => m.GetCustomAttributes(typeof(CustomAttribute), true).Cast<CustomAttribute>().FirstOrDefault(a => a.Name == name)?.Value;

        internal static string Of(MemberInfo m) => m == null ? "" : Custom(m, "Caption")
            ?? m.GetCustomAttributes(true).OfType<System.ComponentModel.DisplayNameAttribute>().FirstOrDefault()?.DisplayName
            ?? m.GetCustomAttributes(true).OfType<DevExpress.Xpo.DisplayNameAttribute>().FirstOrDefault()?.DisplayName ?? m.Name;

        internal static bool Creatable(Type t) => (Attribute.GetCustomAttribute(t, typeof(CreatableItemAttribute)) as CreatableItemAttribute)?.IsCreatableItem ?? true;

        internal static IEnumerable<PropertyInfo> Members(Type t, bool list)
        {
            var own = typeof(Captions).Assembly;
            return t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.DeclaringType.Assembly != own && p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null
                    && ((BrowsableAttribute)Attribute.GetCustomAttribute(p, typeof(BrowsableAttribute)))?.Browsable != false
                    && !(list && (IsList(p.PropertyType) || p.PropertyType == typeof(System.Drawing.Image) || ((VisibleInListViewAttribute)Attribute.GetCustomAttribute(p, typeof(VisibleInListViewAttribute)))?.Visible == false)))
                .OrderBy(p => int.TryParse(Custom(p, "Index"), out var i) ? i : int.MaxValue).ThenBy(p => p.MetadataToken);
        }

        internal static bool IsList(Type t) => typeof(IList).IsAssignableFrom(t) && t != typeof(string);

        internal static string Display(object v)
        {
            switch (v)
            {
                case null: return "";
                case DateTime d: return d == DateTime.MinValue ? "" : d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm");
                case bool b: return b ? "是" : "否";
                case TimeSpan s: return s.ToString(@"hh\:mm");
                case System.Drawing.Image _: return "";
            }
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is decimal || v is string || v is Guid) return v.ToString();
            var dp = ((DefaultPropertyAttribute)Attribute.GetCustomAttribute(t, typeof(DefaultPropertyAttribute)))?.Name;
            var p = t.GetProperty(dp ?? "Name") ?? t.GetProperty("Mingcheng") ?? t.GetProperty("FileName");
            return p != null && p.GetIndexParameters().Length == 0 ? Display(p.GetValue(v, null)) : v.ToString();
        }
    }
}
