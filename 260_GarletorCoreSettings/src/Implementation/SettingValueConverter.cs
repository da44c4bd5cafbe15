/*
 * Turns raw stored setting values into requested types and back again. Simple types, as judged by
 * IsSimple, travel as invariant-culture text through TypeDescriptor converters. Other types travel
 * as XML, through XmlSerializer, or through DataContractSerializer when the type carries a data
 * contract attribute. ConvertTo routes a raw value by what it is: a StoredXmlValue by its XML or
 * text form, a string as text, an IConvertible through ChangeType, and anything else by a round
 * trip through text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Garletor.Core.Settings.Implementation
{
    /// <summary>
    /// Converts setting values between their types and their stored forms: text for simple types, XML for others.
    /// </summary>
    internal static class SettingValueConverter
    {
        /// <summary>
        /// True when values of the type are kept as text.
        /// </summary>
        public static bool IsSimple(Type type)
        {
            // Nullable types are judged by their underlying type, so int? counts as simple just
            // like int.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(TimeSpan) || type == typeof(Guid))
            {
                return true;
            }
            var converter = TypeDescriptor.GetConverter(type);
            // A converter of the plain TypeConverter class means the type has no converter of its
            // own. Collection types are left to XML even when they have a string converter.
            return converter.GetType() != typeof(TypeConverter) && converter.CanConvertFrom(typeof(string)) && converter.CanConvertTo(typeof(string))
                && !typeof(System.Collections.IEnumerable).IsAssignableFrom(type);
        }

        public static T Convert<T>(object raw)
        {
            if (raw == null)
            {
                return default(T);
            }
            // A value already of the requested type is returned as it is, with no copy.
            if (raw is T typed)
            {
                return typed;
            }
            return (T)ConvertTo(raw, typeof(T));
        }

        public static object ConvertTo(object raw, Type type)
        {
            if (raw is StoredXmlValue stored)
            {
                // A value held as XML and asked for as a string yields the XML itself instead of a
                // deserialized object.
                if (stored.IsXml && type == typeof(string))
                {
                    return stored.Xml;
                }
                return stored.IsXml ? FromXml(stored.Xml, type) : FromText(stored.Text, type);
            }
            if (raw is string text)
            {
                return FromText(text, type);
            }
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            // Enums are kept out here because ChangeType cannot produce an enum; they fall through
            // to the text path, where Enum.Parse handles them.
            if (raw is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying) && !underlying.IsEnum)
            {
                return System.Convert.ChangeType(raw, underlying, CultureInfo.InvariantCulture);
            }
            return FromText(ToText(raw), type);
        }

        public static object FromText(string text, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying == typeof(string))
            {
                return text;
            }
            if (string.IsNullOrEmpty(text))
            {
                // Empty text gives the default of a non-nullable value type, for example 0 for
                // int, and null for a nullable or reference type.
                return underlying.IsValueType && underlying == type ? Activator.CreateInstance(type) : null;
            }
            if (underlying.IsEnum)
            {
                // Parsing ignores case, so "red" matches a member named Red.
                return Enum.Parse(underlying, text, true);
            }
            if (IsSimple(underlying))
            {
                return TypeDescriptor.GetConverter(underlying).ConvertFromInvariantString(text);
            }
            // Text for a type that is not simple is read as serialized XML.
            return FromXml(text, type);
        }

        public static string ToText(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value is string text)
            {
                return text;
            }
            if (value is StoredXmlValue stored)
            {
                return stored.IsXml ? stored.Xml : stored.Text;
            }
            if (value is bool b)
            {
                // Booleans are written as the fixed text True or False.
                return b ? "True" : "False";
            }
            return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
        }

        public static string ToXml(object value)
        {
            var type = value.GetType();
            var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = false };
            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            using (var xml = XmlWriter.Create(writer, settings))
            {
                if (IsXmlSerializable(type))
                {
                    new XmlSerializer(type).Serialize(xml, value);
                }
                else
                {
                    new DataContractSerializer(type).WriteObject(xml, value);
                }
                xml.Flush();
                return writer.ToString();
            }
        }

        public static object FromXml(string xml, Type type)
        {
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                if (IsXmlSerializable(type))
                {
                    return new XmlSerializer(type).Deserialize(reader);
                }
                return new DataContractSerializer(type).ReadObject(reader);
            }
        }

        private static bool IsXmlSerializable(Type type)
        {
            // Types without either data contract attribute go to XmlSerializer, so ToXml and
            // FromXml pick the same serializer for a given type.
            return type.GetCustomAttributes(typeof(DataContractAttribute), false).Length == 0
                && type.GetCustomAttributes(typeof(CollectionDataContractAttribute), false).Length == 0;
        }

        /// <summary>
        /// A copy of a stored value for another group: stored forms are immutable, others are copied through their stored form.
        /// </summary>
        public static object Copy(object raw)
        {
            // Strings, stored forms and value types come back as they are; only other reference
            // values get a separate copy.
            if (raw == null || raw is string || raw is StoredXmlValue || raw.GetType().IsValueType)
            {
                return raw;
            }
            if (raw is ICloneable cloneable)
            {
                return cloneable.Clone();
            }
            // Values without Clone are copied through their stored form: text when the type is
            // simple, otherwise XML wrapped in a StoredXmlValue, which ConvertTo later turns back
            // into the type.
            return IsSimple(raw.GetType()) ? ToText(raw) : new StoredXmlValue(null, ToXml(raw));
        }
    }
}
