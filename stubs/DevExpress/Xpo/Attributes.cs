// Stand-in for DevExpress XPO: the attributes the business classes carry and the value converters.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DevExpress.Xpo
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class CustomAttribute : Attribute
    {
        public CustomAttribute(string name, string value) { Name = name; Value = value; }
        public string Name { get; }
        public string Value { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class SizeAttribute : Attribute
    {
        public SizeAttribute(int size) { Size = size; }
        public int Size { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class DelayedAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class PersistentAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NonPersistentAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NoForeignKeyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AggregatedAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PersistentAliasAttribute : Attribute
    {
        public PersistentAliasAttribute(string aliasExpression) { AliasExpression = aliasExpression; }
        public string AliasExpression { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AssociationAttribute : Attribute
    {
        public AssociationAttribute(string name) { Name = name; }
        /// <summary>
        /// The element type argument is ignored in this stub, unlike XPO, whose
        /// AssociationAttribute keeps it as the association's element type.
        /// </summary>
        public AssociationAttribute(string name, Type elementType) : this(name) { }
        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ValueConverterAttribute : Attribute
    {
        public ValueConverterAttribute(Type converterType) { Converter = (Metadata.ValueConverter)Activator.CreateInstance(converterType); }
        public Metadata.ValueConverter Converter { get; }
    }

    public class DisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        public DisplayNameAttribute(string displayName) : base(displayName) { }
    }
}

namespace DevExpress.Xpo.Metadata
{
    public abstract class ValueConverter
    {
        internal abstract object ToStorage(object value);
        internal abstract object FromStorage(object value);
    }

    public class ImageValueConverter : ValueConverter
    {
        internal override object ToStorage(object value)
        {
            if (value == null) return null;
            var ms = new MemoryStream();
            ((Image)value).Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }
        internal override object FromStorage(object value) => value == null ? null : Image.FromStream(new MemoryStream((byte[])value));
    }
}

namespace DevExpress.Xpo.DB
{
    public enum SortingDirection { Ascending, Descending }
}
