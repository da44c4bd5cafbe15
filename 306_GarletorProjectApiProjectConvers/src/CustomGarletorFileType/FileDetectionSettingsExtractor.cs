/*
 * Reads the file-detection part of a custom file type definition (an XML document) and saves it as
 * XML sniffer settings in a settings bundle. ExtractSettings pulls five values through small
 * getters. The two scalar getters share one walker that returns a value text or null, and the
 * three list getters share another that returns the texts of a list's value elements or null. Both
 * walkers start from GetFileSnifferSettingsPropertyElement, which finds the named property under
 * the FileSniffer object's FileSnifferSettings object. Nothing reaches the bundle unless
 * GetFileTypeConfigurationId returns a non-null identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType
{
    internal class FileDetectionSettingsExtractor : AbstractSettingsExtractor
    {
        #region Public methods.
        /// <summary>
        /// Fills a fresh XmlFileSnifferSettings. When a source is missing, that setting keeps
        /// whatever the new object was constructed with.
        /// </summary>
        public override void ExtractSettings(XDocument inputCustomGarletorFileType, ISettingsBundle outputSettingsBundle)
        {
            var fileSnifferSettings = new XmlFileSnifferSettings();

            // Doc Type name.
            var docTypeName = GetDocTypeName(inputCustomGarletorFileType);
            // Null means the property or its value element is absent. An empty <value/> yields "",
            // which is not null and is still assigned.
            if (docTypeName != null)
            {
                fileSnifferSettings.DocTypeName = docTypeName;
            }

            // Schema location.
            var schemaLocation = GetSchemaLocation(inputCustomGarletorFileType);
            if (schemaLocation != null)
            {
                fileSnifferSettings.SchemaLocation = schemaLocation;
            }

            // Root element names.
            var rootElementNames = GetRootElementNames(inputCustomGarletorFileType);
            // Null means some step of the list path is absent. A list element with no value
            // children gives an empty list and adds nothing.
            if (rootElementNames != null)
            {
                // Names are appended in document order.
                foreach (var rootElementName in rootElementNames)
                {
                    fileSnifferSettings.RootElementNames.Add(rootElementName);
                }
            }

            // Namespaces.
            var namespaces = GetNamespaces(inputCustomGarletorFileType);
            if (namespaces != null)
            {
                foreach (var nameSpace in namespaces)
                {
                    fileSnifferSettings.Namespaces.Add(nameSpace);
                }
            }

            // XPaths.
            var xPaths = GetXPaths(inputCustomGarletorFileType);
            if (xPaths != null)
            {
                foreach (var xPath in xPaths)
                {
                    fileSnifferSettings.XPaths.Add(xPath);
                }
            }

            // Document file type configuration identifier.
            var fileTypeConfigurationIdentifier = GetFileTypeConfigurationId(inputCustomGarletorFileType);
            // The identifier is passed to SaveToSettingsBundle. When it is null, the whole
            // extraction leaves the bundle untouched.
            if (fileTypeConfigurationIdentifier != null)
            {
                fileSnifferSettings.SaveToSettingsBundle(outputSettingsBundle, fileTypeConfigurationIdentifier);
            }
        }
        #endregion

        #region Private methods.
        private string GetDocTypeName(XDocument customGarletorFileType)
        {
            return GetFileSnifferSettingsPropertyString(customGarletorFileType, "DocTypeName");
        }

        private string GetSchemaLocation(XDocument customGarletorFileType)
        {
            return GetFileSnifferSettingsPropertyString(customGarletorFileType, "SchemaLocation");
        }

        private IList<string> GetRootElementNames(XDocument customGarletorFileType)
        {
            return GetFileSnifferSettingsPropertyList(customGarletorFileType, "RootElementNames");
        }

        private IList<string> GetNamespaces(XDocument customGarletorFileType)
        {
            return GetFileSnifferSettingsPropertyList(customGarletorFileType, "Namespaces");
        }

        private IList<string> GetXPaths(XDocument customGarletorFileType)
        {
            return GetFileSnifferSettingsPropertyList(customGarletorFileType, "XPaths");
        }

        /// <summary>
        /// Returns the text of the property's first value child, or null if the property or that
        /// child is missing. XElement.Value concatenates all descendant text.
        /// </summary>
        private string GetFileSnifferSettingsPropertyString(XDocument customGarletorFileType, string propertyName)
        {
            var fileSnifferSettingsPropertyElement = GetFileSnifferSettingsPropertyElement(customGarletorFileType, propertyName);
            if (fileSnifferSettingsPropertyElement != null)
            {
                var fileSnifferSettingsPropertyValueElement = fileSnifferSettingsPropertyElement.Element(SpringNamespace + "value");
                if (fileSnifferSettingsPropertyValueElement != null)
                {
                    return fileSnifferSettingsPropertyValueElement.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks property/object/constructor-arg/list, taking the first matching direct child at
        /// each step, and collects the text of each value child of the list, skipping other child
        /// elements. It returns null as soon as a step is missing, so callers can tell absence from
        /// an empty list. For example, &lt;value&gt;a&lt;/value&gt;&lt;value&gt;b&lt;/value&gt;
        /// gives ["a", "b"].
        /// </summary>
        private IList<string> GetFileSnifferSettingsPropertyList(XDocument customGarletorFileType, string propertyName)
        {
            var fileSnifferSettingsPropertyElement = GetFileSnifferSettingsPropertyElement(customGarletorFileType, propertyName);
            if (fileSnifferSettingsPropertyElement != null)
            {
                var fileSnifferSettingsPropertyListObjectElement = fileSnifferSettingsPropertyElement.Element(SpringNamespace + "object");
                if (fileSnifferSettingsPropertyListObjectElement != null)
                {
                    var fileSnifferSettingsPropertyListObjectConstructorArgElement = fileSnifferSettingsPropertyListObjectElement.Element(SpringNamespace + "constructor-arg");
                    if (fileSnifferSettingsPropertyListObjectConstructorArgElement != null)
                    {
                        var fileSnifferSettingsPropertyListElement = fileSnifferSettingsPropertyListObjectConstructorArgElement.Element(SpringNamespace + "list");
                        if (fileSnifferSettingsPropertyListElement != null)
                        {
                            IList<string> fileSnifferSettingsPropertyList = new List<string>();
                            foreach (var fileSnifferSettingsPropertyListValueElement in fileSnifferSettingsPropertyListElement.Elements(SpringNamespace + "value"))
                            {
                                fileSnifferSettingsPropertyList.Add(fileSnifferSettingsPropertyListValueElement.Value);
                            }
                            return fileSnifferSettingsPropertyList;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Navigates only direct children: root, then the object with id "FileSniffer", then the
        /// property named "FileSnifferSettings", then its first object, then the property named
        /// propertyName. The first match wins at each level, and any missing step returns null.
        /// Each of the five getters repeats this walk from the root.
        /// </summary>
        private XElement GetFileSnifferSettingsPropertyElement(XDocument customGarletorFileType, string propertyName)
        {
            // Casting a missing attribute to string gives null, and object.Equals(null,
            // "FileSniffer") is false, so elements without an id are passed over rather than
            // throwing.
            var fileSnifferObjectElement = customGarletorFileType.Root.Elements(SpringNamespace + "object").FirstOrDefault(o => object.Equals((string)o.Attribute("id"), "FileSniffer"));
            if (fileSnifferObjectElement != null)
            {
                var fileSnifferSettingsPropertyElement = fileSnifferObjectElement.Elements(SpringNamespace + "property").FirstOrDefault(p => object.Equals((string)p.Attribute("name"), "FileSnifferSettings"));
                if (fileSnifferSettingsPropertyElement != null)
                {
                    var fileSnifferSettingsObjectElement = fileSnifferSettingsPropertyElement.Element(SpringNamespace + "object");
                    if (fileSnifferSettingsObjectElement != null)
                    {
                        var fileSnifferSettingsPropertyElements = fileSnifferSettingsObjectElement.Elements(SpringNamespace + "property");
                        var fileSnifferSettingsPropertyListElement = fileSnifferSettingsPropertyElements.FirstOrDefault(p => object.Equals((string)p.Attribute("name"), propertyName));
                        if (fileSnifferSettingsPropertyListElement != null)
                        {
                            return fileSnifferSettingsPropertyListElement;
                        }
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
