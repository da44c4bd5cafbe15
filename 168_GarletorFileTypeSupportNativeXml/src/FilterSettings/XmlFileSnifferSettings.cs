/*
 * Keeps the tests by which the XML sniffer accepts a file, and stores them in a settings group as
 * one string per key. ResetToDefaults is virtual, and both the constructor and
 * PopulateFromSettingsBundle call it first, so a derived file type's defaults become the fallbacks
 * that Populate reads with. SaveToSettingsBundle passes the values of a fresh instance of the
 * runtime type as the defaults, so each file type is paired with its own defaults rather than the
 * empty ones here. The three name lists are stored as newline-joined strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// What makes the XML sniffer accept a file: a document type name, a root element name, a
    /// schema location, a namespace or an XPath that selects a node. A file type gives its own
    /// defaults by overriding ResetToDefaults.
    /// </summary>
    public class XmlFileSnifferSettings : FileTypeSettingsBase
    {
        private const string SettingDocTypeName = "SnifferDocTypeName";
        private const string SettingRootElementNames = "SnifferRootElementNames";
        private const string SettingSchemaLocation = "SnifferSchemaLocation";
        private const string SettingNamespaces = "SnifferNamespaces";
        private const string SettingXPaths = "SnifferXPaths";

        public XmlFileSnifferSettings()
        {
            ResetToDefaults();
        }

        public string DocTypeName { get; set; }

        public RootElementNames RootElementNames { get; private set; }

        /// <summary>Text that the schema location attribute of the document must contain.</summary>
        public string SchemaLocation { get; set; }

        public SnifferNamespaces Namespaces { get; private set; }

        public SnifferXPaths XPaths { get; private set; }

        public override void ResetToDefaults()
        {
            DocTypeName = string.Empty;
            SchemaLocation = string.Empty;
            // Fresh containers, so an override that calls the base first adds its names to empty
            // lists.
            RootElementNames = new RootElementNames();
            Namespaces = new SnifferNamespaces();
            XPaths = new SnifferXPaths();
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // After the reset, the properties hold this type's defaults, and each read below
            // passes them as its fallback. For XHTML with no root element key stored, the fallback
            // is "html", so Fill leaves Names as ["html"].
            ResetToDefaults();
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            DocTypeName = GetSettingFromSettingsGroup(group, SettingDocTypeName, DocTypeName);
            SchemaLocation = GetSettingFromSettingsGroup(group, SettingSchemaLocation, SchemaLocation);
            Fill(RootElementNames.Names, GetSettingFromSettingsGroup(group, SettingRootElementNames, Join(RootElementNames.Names)));
            Fill(Namespaces.Namespaces, GetSettingFromSettingsGroup(group, SettingNamespaces, Join(Namespaces.Namespaces)));
            Fill(XPaths.XPaths, GetSettingFromSettingsGroup(group, SettingXPaths, Join(XPaths.XPaths)));
        }

        /// <summary>
        /// Activator.CreateInstance needs a public parameterless constructor on the runtime type,
        /// so every derived sniffer settings type must keep one.
        /// </summary>
        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // The defaults are those of the file type's own settings type.
            var defaults = (XmlFileSnifferSettings)Activator.CreateInstance(GetType());
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingDocTypeName, DocTypeName, defaults.DocTypeName);
            UpdateSettingInSettingsGroup(group, SettingSchemaLocation, SchemaLocation, defaults.SchemaLocation);
            UpdateSettingInSettingsGroup(group, SettingRootElementNames, Join(RootElementNames.Names), Join(defaults.RootElementNames.Names));
            UpdateSettingInSettingsGroup(group, SettingNamespaces, Join(Namespaces.Namespaces), Join(defaults.Namespaces.Namespaces));
            UpdateSettingInSettingsGroup(group, SettingXPaths, Join(XPaths.XPaths), Join(defaults.XPaths.XPaths));
        }

        private static string Join(List<string> values)
        {
            return string.Join("\n", values);
        }

        /// <summary>
        /// Clears before adding, so the list ends up holding only the stored names; empty pieces
        /// are dropped, so "a\n\nb" gives ["a", "b"] and "" gives an empty list.
        /// </summary>
        private static void Fill(List<string> list, string value)
        {
            list.Clear();
            list.AddRange(value.Split('\n').Where(item => item.Length > 0));
        }
    }
}
