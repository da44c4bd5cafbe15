/*
 * Builds settings bundles and converts them to and from XML, and to and from JSON through the JSON
 * bundle type. Serializing walks the bundle's groups and writes each non-empty group's values,
 * writing simple values as text and other values as raw XML; a bundle of another implementation is
 * first copied into a SettingsBundle. Deserializing walks the element tree by depth, fills the new
 * bundle's value dictionaries directly and stores each value as a StoredXmlValue, so conversion to
 * a type waits until a setting is read. Only the bundle's own values are written; the parent is
 * supplied again when reading.
 */
using System;
using System.Linq;
using System.Xml;
using Garletor.Core.Settings.Implementation;
using Garletor.Core.Settings.Implementation.Json;

namespace Garletor.Core.Settings
{
    /// <summary>
    /// Makes settings bundles and writes and reads them as XML or JSON.
    /// </summary>
    /// <remarks>
    /// The XML form is &lt;SettingsBundle&gt;&lt;SettingsGroup Id="..."&gt;&lt;Setting Id="..."&gt;value&lt;/Setting&gt;...
    /// A simple value (text, number, enumeration, ...) is the element's text, any other value an element made by the XML serializer.
    /// </remarks>
    public static class SettingsUtil
    {
        private const string BundleElement = "SettingsBundle";
        private const string GroupElement = "SettingsGroup";
        private const string SettingElement = "Setting";
        private const string IdAttribute = "Id";

        public static ISettingsBundle CreateSettingsBundle() => CreateSettingsBundle(null);

        /// <summary>
        /// A bundle with no parent counts as the default bundle.
        /// </summary>
        public static ISettingsBundle CreateSettingsBundle(ISettingsBundle parent) => CreateSettingsBundle(parent, parent == null);

        /// <summary>
        /// An empty bundle that inherits from <paramref name="parent"/>.
        /// </summary>
        public static ISettingsBundle CreateSettingsBundle(ISettingsBundle parent, bool isDefault) => new SettingsBundle(parent, isDefault);

        public static ISettingsBundle CreateJsonSettingsBundle() => new JsonSettingsBundle();

        public static string SerializeJsonSettingsBundle(ISettingsBundle settingsBundle)
        {
            if (settingsBundle is JsonSettingsBundle json)
            {
                return json.ToJson();
            }
            // CopyGroups takes a SettingsBundle target, so the JSON bundle is one and receives a
            // copy of another bundle's values.
            var copy = new JsonSettingsBundle();
            CopyGroups(settingsBundle, copy);
            return copy.ToJson();
        }

        public static ISettingsBundle DeserializeJsonSettingsBundle(string json) => JsonSettingsBundle.Parse(json);

        /// <summary>
        /// Writes the bundle's own settings (not those it inherits).
        /// </summary>
        public static void SerializeSettingsBundle(XmlWriter writer, ISettingsBundle settingsBundle)
        {
            if (writer == null)
            {
                throw new ArgumentNullException(nameof(writer));
            }
            if (settingsBundle == null)
            {
                throw new ArgumentNullException(nameof(settingsBundle));
            }
            var bundle = settingsBundle as SettingsBundle ?? Copy(settingsBundle);
            writer.WriteStartElement(BundleElement);
            // Groups without values are left out, so they are not present after reading back.
            foreach (var group in bundle.Groups.Where(g => g.Value.Count > 0))
            {
                writer.WriteStartElement(GroupElement);
                writer.WriteAttributeString(IdAttribute, group.Key);
                foreach (var setting in group.Value)
                {
                    writer.WriteStartElement(SettingElement);
                    writer.WriteAttributeString(IdAttribute, setting.Key);
                    WriteValue(writer, setting.Value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        public static ISettingsBundle DeserializeSettingsBundle(XmlReader reader, ISettingsBundle parent) => DeserializeSettingsBundle(reader, parent, parent == null);

        /// <summary>
        /// Reads a bundle written by <see cref="SerializeSettingsBundle"/>; it inherits from <paramref name="parent"/>.
        /// </summary>
        public static ISettingsBundle DeserializeSettingsBundle(XmlReader reader, ISettingsBundle parent, bool isDefault)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }
            var bundle = new SettingsBundle(parent, isDefault);
            // Skips the declaration, comments and whitespace before the root element.
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element || reader.LocalName != BundleElement)
            {
                throw new XmlException("Expected a " + BundleElement + " element, found " + reader.LocalName + ".");
            }
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return bundle;
            }
            var depth = reader.Depth;
            reader.Read();
            // Each step either hands a group to ReadGroup, which leaves the reader past that
            // group's end, or moves one node on; the loop stops at the bundle's end tag, whose
            // depth equals the bundle's.
            while (!reader.EOF && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == GroupElement && reader.Depth == depth + 1)
                {
                    // A group without an Id goes under the empty string, and a repeated group id
                    // adds to the values of the first one.
                    ReadGroup(reader, bundle.GetOrAddValues(reader.GetAttribute(IdAttribute) ?? string.Empty));
                }
                else
                {
                    reader.Read();
                }
            }
            if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == BundleElement)
            {
                reader.Read();
            }
            return bundle;
        }

        private static void ReadGroup(XmlReader reader, System.Collections.Generic.Dictionary<string, object> values)
        {
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }
            var depth = reader.Depth;
            reader.Read();
            while (!reader.EOF && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == SettingElement && reader.Depth == depth + 1)
                {
                    var id = reader.GetAttribute(IdAttribute);
                    // A repeated setting id keeps the last value read.
                    values[id ?? string.Empty] = ReadValue(reader);
                }
                else
                {
                    reader.Read();
                }
            }
            if (reader.NodeType == XmlNodeType.EndElement)
            {
                reader.Read();
            }
        }

        private static StoredXmlValue ReadValue(XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return new StoredXmlValue(string.Empty, null);
            }
            var depth = reader.Depth;
            reader.Read();
            string text = string.Empty;
            string xml = null;
            while (!reader.EOF && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // ReadOuterXml takes the whole element and moves past it; with several child
                    // elements only the last is kept.
                    xml = reader.ReadOuterXml();
                }
                else if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.CDATA || reader.NodeType == XmlNodeType.SignificantWhitespace)
                {
                    // Text and CDATA pieces are joined, so "a" followed by CDATA "b" gives "ab";
                    // ordinary whitespace falls to the else branch and is dropped.
                    text += reader.Value;
                    reader.Read();
                }
                else
                {
                    reader.Read();
                }
            }
            if (reader.NodeType == XmlNodeType.EndElement)
            {
                reader.Read();
            }
            return new StoredXmlValue(text, xml);
        }

        private static void WriteValue(XmlWriter writer, object value)
        {
            switch (value)
            {
                // A null value leaves the Setting element empty, which reads back as empty text
                // rather than null.
                case null:
                    return;
                // Values read from XML and not set again are written back as they were read.
                case StoredXmlValue stored when stored.IsXml:
                    writer.WriteRaw(stored.Xml);
                    return;
                case StoredXmlValue stored:
                    writer.WriteString(stored.Text);
                    return;
                // Values from a JSON bundle are written as text: a plain JSON value in invariant
                // culture, any other token as compact JSON.
                case Newtonsoft.Json.Linq.JValue jsonValue:
                    writer.WriteString(Convert.ToString(jsonValue.Value, System.Globalization.CultureInfo.InvariantCulture));
                    return;
                case Newtonsoft.Json.Linq.JToken token:
                    writer.WriteString(token.ToString(Newtonsoft.Json.Formatting.None));
                    return;
            }
            if (SettingValueConverter.IsSimple(value.GetType()))
            {
                writer.WriteString(SettingValueConverter.ToText(value));
            }
            else
            {
                writer.WriteRaw(SettingValueConverter.ToXml(value));
            }
        }

        private static SettingsBundle Copy(ISettingsBundle settingsBundle)
        {
            // The copy keeps the parent and the default flag, though only the values are written.
            var copy = new SettingsBundle(settingsBundle.Parent, settingsBundle.IsDefault);
            CopyGroups(settingsBundle, copy);
            return copy;
        }

        private static void CopyGroups(ISettingsBundle source, SettingsBundle target)
        {
            foreach (var groupId in source.GetSettingsGroupIds())
            {
                // For a SettingsBundle source this also attaches a group instance in the source
                // when none is held yet.
                var group = source.GetSettingsGroup(groupId);
                var values = target.GetOrAddValues(groupId);
                // Groups of other types leave an empty value set in the target, which
                // serialization then skips.
                if (group is SettingsGroup settingsGroup)
                {
                    foreach (var pair in settingsGroup.Values)
                    {
                        values[pair.Key] = SettingValueConverter.Copy(pair.Value);
                    }
                }
            }
        }
    }
}
