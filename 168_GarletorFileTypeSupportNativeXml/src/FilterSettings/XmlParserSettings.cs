/*
 * Holds the parser rules and namespace declarations of a file type, and stores them in a settings
 * group, the rule list and the namespace list each as one XML string. ResetToDefaults builds empty
 * collections and then calls the virtual AddDefaultRules, through which a file type adds its own
 * rules; the constructor and PopulateFromSettingsBundle both start from it. A non-empty stored
 * rule or namespace string replaces the defaults as a whole, while an empty one leaves them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The parser rules, the user's namespace declarations and how they combine with the
    /// document's. A file type gives its default rules by overriding AddDefaultRules.
    /// </summary>
    public class XmlParserSettings : FileTypeSettingsBase
    {
        public enum NamespaceUse
        {
            KeepExisting,
            UseDocumentDeclarations = KeepExisting,
            Document = KeepExisting,
            /// <summary>
            /// Numbered after Document, an alias of KeepExisting (0), so it is 1; the aliases on
            /// each line share one value, so any of the three names reads and compares alike.
            /// </summary>
            OverrideExisting,
            UseUserDeclarations = OverrideExisting,
            User = OverrideExisting
        }

        public enum ItsWithinTextInheritance
        {
            UseDefaultStrategy,
            UseParserRulesOnly
        }

        private const string SettingParserRules = "ParserRules";
        private const string SettingNamespaces = "ParserNamespaces";
        private const string SettingNamespaceUsage = "NamespaceUsage";
        private const string SettingWithinTextInheritance = "WithinTextInheritance";

        public XmlParserSettings()
        {
            // ResetToDefaults calls the virtual AddDefaultRules here, so a derived override runs
            // before the derived constructor body and must not rely on instance fields that body
            // sets.
            ResetToDefaults();
        }

        public XmlParserRules ParserRules { get; private set; }

        public List<XmlParserNamespace> Namespaces { get; private set; }

        public NamespaceUse NamespaceUsage { get; set; }

        public ItsWithinTextInheritance WithinTextInheritance { get; set; }

        /// <summary>
        /// Adds rules after the existing ones, so they take precedence.
        /// </summary>
        public void AddParserRules(XmlParserRules rules)
        {
            ParserRules.TranslateRules.AddRange(rules.TranslateRules);
            ParserRules.WithinTextRules.AddRange(rules.WithinTextRules);
        }

        public override void ResetToDefaults()
        {
            // A new XmlParserRules before AddDefaultRules, so a reset never keeps rules added
            // through AddParserRules.
            ParserRules = new XmlParserRules();
            Namespaces = new List<XmlParserNamespace>();
            NamespaceUsage = NamespaceUse.KeepExisting;
            WithinTextInheritance = ItsWithinTextInheritance.UseDefaultStrategy;
            AddDefaultRules(ParserRules);
        }

        protected virtual void AddDefaultRules(XmlParserRules rules)
        {
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Missing keys leave the values just reset, including the default rules.
            ResetToDefaults();
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            NamespaceUsage = GetSettingFromSettingsGroup(group, SettingNamespaceUsage, NamespaceUse.KeepExisting);
            WithinTextInheritance = GetSettingFromSettingsGroup(group, SettingWithinTextInheritance, ItsWithinTextInheritance.UseDefaultStrategy);

            string rules = GetSettingFromSettingsGroup(group, SettingParserRules, string.Empty);
            if (rules.Length > 0)
            {
                // The stored list replaces the default rules rather than adding to them.
                ParserRules = new XmlParserRules();
                foreach (XElement rule in XElement.Parse(rules).Elements())
                {
                    XmlParserRule parserRule;
                    // Only an element named Translate becomes a translate rule; every other name,
                    // including WithinText, becomes a within-text rule. A missing attribute casts
                    // to null.
                    if (rule.Name.LocalName == "Translate")
                    {
                        var translateRule = new XmlParserTranslateRule((string)rule.Attribute("XPath"), (string)rule.Attribute("Value"), (string)rule.Attribute("Active"));
                        ParserRules.TranslateRules.Add(translateRule);
                        parserRule = translateRule;
                    }
                    else
                    {
                        var withinTextRule = new XmlParserWithinTextRule((string)rule.Attribute("XPath"), (string)rule.Attribute("Value"), (string)rule.Attribute("Active"));
                        ParserRules.WithinTextRules.Add(withinTextRule);
                        parserRule = withinTextRule;
                    }
                    // With no Whitespace attribute, the rule keeps "InheritFromParent" from its
                    // constructor.
                    parserRule.WhitespaceSetting = (string)rule.Attribute("Whitespace") ?? parserRule.WhitespaceSetting;
                }
            }

            string namespaces = GetSettingFromSettingsGroup(group, SettingNamespaces, string.Empty);
            if (namespaces.Length > 0)
            {
                // Clear drops the current declarations before the stored ones are added.
                Namespaces.Clear();
                foreach (XElement ns in XElement.Parse(namespaces).Elements())
                {
                    Namespaces.Add(new XmlParserNamespace((string)ns.Attribute("Prefix"), (string)ns.Attribute("Uri")));
                }
            }
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingNamespaceUsage, NamespaceUsage, NamespaceUse.KeepExisting);
            UpdateSettingInSettingsGroup(group, SettingWithinTextInheritance, WithinTextInheritance, ItsWithinTextInheritance.UseDefaultStrategy);

            var rules = new XElement("Rules");
            foreach (XmlParserTranslateRule rule in ParserRules.TranslateRules)
            {
                rules.Add(RuleElement("Translate", rule, rule.Translate));
            }
            foreach (XmlParserWithinTextRule rule in ParserRules.WithinTextRules)
            {
                // Within-text rules flagged as default ITS rules are not written into the stored
                // string.
                if (!rule.IsDefaultITSRule)
                {
                    rules.Add(RuleElement("WithinText", rule, rule.WithinText));
                }
            }
            // Unindented, e.g. <Rules><Translate XPath="//head" Value="no" Active="yes"
            // Whitespace="InheritFromParent" /></Rules> for one translate rule whose Translate is
            // "no" and IsActive is "yes".
            SaveInGroup(group, SettingParserRules, rules.ToString(SaveOptions.DisableFormatting));

            var namespaces = new XElement("Namespaces");
            foreach (XmlParserNamespace ns in Namespaces)
            {
                // A null prefix or URI is stored as an empty attribute, and so loads back as an
                // empty string, not null.
                namespaces.Add(new XElement("Namespace", new XAttribute("Prefix", ns.Prefix ?? string.Empty), new XAttribute("Uri", ns.Uri ?? string.Empty)));
            }
            SaveInGroup(group, SettingNamespaces, namespaces.ToString(SaveOptions.DisableFormatting));
        }

        private static XElement RuleElement(string name, XmlParserRule rule, string value)
        {
            // The fallbacks make every attribute present, so the reads in Populate get a value:
            // empty XPath and value, "yes" for Active and "InheritFromParent" for Whitespace.
            return new XElement(name,
                new XAttribute("XPath", rule.XPathSelector ?? string.Empty),
                new XAttribute("Value", value ?? string.Empty),
                new XAttribute("Active", rule.IsActive ?? "yes"),
                new XAttribute("Whitespace", rule.WhitespaceSetting ?? "InheritFromParent"));
        }
    }
}
