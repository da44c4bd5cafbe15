using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Reads a plug-in manifest as the build's manifest writer writes it:
    /// <code>
    /// &lt;plugin id="ASSEMBLY" name="NAME" version="VERSION"&gt;
    ///   &lt;extension type="EXTENSION TYPE"&gt;
    ///     &lt;extensionAttribute type="ATTRIBUTE TYPE"&gt;
    ///       &lt;constructorArgs&gt;&lt;arg type="ARGUMENT TYPE"&gt;VALUE&lt;/arg&gt;...&lt;/constructorArgs&gt;
    ///       &lt;properties&gt;&lt;property name="NAME"&gt;VALUE&lt;/property&gt;...&lt;/properties&gt;
    ///     &lt;/extensionAttribute&gt;
    ///     &lt;auxiliaryExtensionAttributes&gt;&lt;auxiliaryExtensionAttribute type="..."&gt;...&lt;/auxiliaryExtensionAttribute&gt;...&lt;/auxiliaryExtensionAttributes&gt;
    ///   &lt;/extension&gt;
    /// &lt;/plugin&gt;
    /// </code>
    /// Type names are assembly-qualified; values are the invariant text of constants, or the
    /// assembly-qualified name of a typeof argument.
    /// </summary>
    internal class PluginModelReader
    {
        private readonly IPluginDescriptor _descriptor;
        private readonly IPluginTypeLoader _typeLoader;

        public PluginModelReader(IPluginDescriptor descriptor, IPluginTypeLoader typeLoader)
        {
            _descriptor = descriptor;
            _typeLoader = typeLoader;
        }

        /// <summary>
        /// Loads the manifest of a descriptor.
        /// </summary>
        public static XElement LoadManifest(IPluginDescriptor descriptor)
        {
            XElement root;
            using (Stream stream = descriptor.GetPluginManifestStream())
            {
                root = XDocument.Load(stream).Root;
            }

            if (root.Name != "plugin" || string.IsNullOrEmpty((string)root.Attribute("id")))
            {
                throw new InvalidDataException(string.Format("'{0}' is not a plug-in manifest.", descriptor.Name));
            }
            return root;
        }

        /// <summary>
        /// Gets whether the descriptor's manifest can be read as a plug-in manifest.
        /// </summary>
        public static bool IsValidManifest(IPluginDescriptor descriptor)
        {
            try
            {
                LoadManifest(descriptor);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads a type named in the manifest.
        /// </summary>
        public Type LoadType(string typeName)
        {
            return _typeLoader.LoadType(_descriptor, typeName);
        }

        /// <summary>
        /// Creates the attribute an extensionAttribute or auxiliaryExtensionAttribute element
        /// describes: its constructor is called with the constructor arguments, then its
        /// properties (or fields) are set.
        /// </summary>
        // WARNING: Changes made in this method should probably also be made to PluginSerializer.SerializeAttribute
        public Attribute ProcessCustomAttributesNode(XElement attributeElement)
        {
            Type attributeType = LoadType((string)attributeElement.Attribute("type"));

            XElement[] argElements = ChildElements(attributeElement, "constructorArgs", "arg");
            Type[] argTypes = argElements.Select(arg => LoadType((string)arg.Attribute("type"))).ToArray();
            object[] args = argElements.Select((arg, i) => ConvertValue(arg.Value, argTypes[i])).ToArray();

            ConstructorInfo constructor = attributeType.GetConstructor(
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, argTypes, null);
            if (constructor == null)
            {
                throw new MissingMethodException(string.Format("The attribute '{0}' has no constructor taking ({1}).",
                    attributeType.FullName, string.Join(", ", argTypes.Select(t => t.Name))));
            }
            var attribute = (Attribute)constructor.Invoke(args);

            foreach (XElement propertyElement in ChildElements(attributeElement, "properties", "property"))
            {
                string name = (string)propertyElement.Attribute("name");
                PropertyInfo property = attributeType.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null)
                {
                    property.SetValue(attribute, ConvertValue(propertyElement.Value, property.PropertyType), null);
                    continue;
                }

                FieldInfo field = attributeType.GetField(name, BindingFlags.Public | BindingFlags.Instance);
                if (field == null)
                {
                    throw new MissingMemberException(attributeType.FullName, name);
                }
                field.SetValue(attribute, ConvertValue(propertyElement.Value, field.FieldType));
            }

            return attribute;
        }

        private static XElement[] ChildElements(XElement element, string listName, string itemName)
        {
            XElement list = element.Element(listName);
            return list == null ? new XElement[0] : list.Elements(itemName).ToArray();
        }

        private object ConvertValue(string text, Type type)
        {
            if (type == typeof(string) || type == typeof(object))
            {
                return text;
            }
            if (type == typeof(Type))
            {
                return string.IsNullOrEmpty(text) ? null : LoadType(text);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
