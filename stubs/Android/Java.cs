// Stand-in for Android: the Java interop base types of Xamarin.Android (Java.Lang.Object,
// Java.Util.Locale, Java.Interop.ExportAttribute), as plain .NET classes.
using System;

namespace Java.Lang
{
    // Base of every "Java" object. Boxes int/bool/string values the way Xamarin wraps them
    // (Java.Lang.Integer, ...) and converts back explicitly.
    public class Object : IConvertible
    {
        internal object Value;

        public Object() { }
        internal Object(object value) { Value = value; }

        public static implicit operator Object(int value) => new Object(value);
        public static implicit operator Object(bool value) => new Object(value);
        public static implicit operator Object(string value) => value == null ? null : new Object(value);

        // Back through Convert, as Xamarin does: a null object gives 0 / false / null.
        public static explicit operator int(Object o) => Convert.ToInt32(o);
        public static explicit operator bool(Object o) => Convert.ToBoolean(o);
        public static explicit operator float(Object o) => Convert.ToSingle(o);
        public static explicit operator string(Object o) => o?.ToString();

        object Unboxed() => Value ?? throw new InvalidCastException(GetType().FullName + " holds no value");

        /// <summary>
        /// An Object that holds no value gives the .NET type name here, while Xamarin returns the
        /// result of the Java toString() call.
        /// </summary>
        public override string ToString() => Value != null ? Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture) : base.ToString();
        public override bool Equals(object obj) => Value != null && obj is Object o && o.Value != null ? Value.Equals(o.Value) : ReferenceEquals(this, obj);
        public override int GetHashCode() => Value != null ? Value.GetHashCode() : base.GetHashCode();

        TypeCode IConvertible.GetTypeCode() => Value is IConvertible c ? c.GetTypeCode() : TypeCode.Object;
        IConvertible C => Unboxed() as IConvertible ?? throw new InvalidCastException();
        bool IConvertible.ToBoolean(IFormatProvider p) => C.ToBoolean(p);
        byte IConvertible.ToByte(IFormatProvider p) => C.ToByte(p);
        char IConvertible.ToChar(IFormatProvider p) => C.ToChar(p);
        DateTime IConvertible.ToDateTime(IFormatProvider p) => C.ToDateTime(p);
        decimal IConvertible.ToDecimal(IFormatProvider p) => C.ToDecimal(p);
        double IConvertible.ToDouble(IFormatProvider p) => C.ToDouble(p);
        short IConvertible.ToInt16(IFormatProvider p) => C.ToInt16(p);
        int IConvertible.ToInt32(IFormatProvider p) => C.ToInt32(p);
        long IConvertible.ToInt64(IFormatProvider p) => C.ToInt64(p);
        sbyte IConvertible.ToSByte(IFormatProvider p) => C.ToSByte(p);
        float IConvertible.ToSingle(IFormatProvider p) => C.ToSingle(p);
        string IConvertible.ToString(IFormatProvider p) => Value is IConvertible c ? c.ToString(p) : ToString();
        object IConvertible.ToType(Type t, IFormatProvider p) => C.ToType(t, p);
        ushort IConvertible.ToUInt16(IFormatProvider p) => C.ToUInt16(p);
        uint IConvertible.ToUInt32(IFormatProvider p) => C.ToUInt32(p);
        ulong IConvertible.ToUInt64(IFormatProvider p) => C.ToUInt64(p);
    }
}

namespace Java.Util
{
    // The device locale; Default comes from the host's locale setting.
    public class Locale : Java.Lang.Object
    {
        /// <summary>
        /// The constructor is internal here; the real Java.Util.Locale has public constructors that
        /// take a language and a country.
        /// </summary>
        internal Locale(string language, string country) { Language = language ?? ""; Country = country ?? ""; }
        public string Language { get; }
        public string Country { get; }
        /// <summary>
        /// Until the host sets it, Default is en-GB here, not the device's own locale as on
        /// Android.
        /// </summary>
        public static Locale Default { get; internal set; } = new Locale("en", "GB");
        internal static Locale FromTag(string tag)
        {
            var parts = (tag ?? "en-GB").Replace('_', '-').Split('-');
            return new Locale(parts[0].ToLowerInvariant(), parts.Length > 1 ? parts[1].ToUpperInvariant() : "");
        }
        public override string ToString() => Country.Length > 0 ? Language + "_" + Country : Language;
    }
}

namespace Java.Interop
{
    // Names a method as a Java method; ObjectAnimator finds "set<Property>" through it.
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute() { }
        public ExportAttribute(string name) { Name = name; }
        public string Name { get; set; }
    }
}
