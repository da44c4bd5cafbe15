/*
 * Reads a Spring.NET object-definition XML file that describes an HTML file type and copies its
 * parser, entity and writer settings into a settings bundle under one file type id. The public
 * entry loads the document and finds each top-level settings object by its id attribute. It hands
 * each object it finds to a converter that walks the object's property children by their name
 * attribute, parses the spring value text and fills a new settings object. Nested lists (entity
 * sets, mappings, element rules, attribute rules) are found by matching the type attribute of
 * descendant object elements. A value that is missing or does not parse is skipped, so that
 * property keeps whatever the new settings object started with, and each filled settings object is
 * then saved to the bundle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.ProjectApi.ProjectConversion.NativeHtmlSettings;
using ElementRule = Garletor.ProjectApi.ProjectConversion.NativeHtmlSettings.ElementRule;

namespace Garletor.ProjectApi.ProjectConversion
{
    internal static class HtmlSettingsConverter
    {
        /// <summary>
        /// Key under which every converted settings group is written to the bundle, so all groups
        /// land under the same file type.
        /// </summary>
        private const string HtmlFileTypeId = "HTML v 1.0.0.0";
        /// <summary>
        /// Every element looked up here (object, property, value) must be in this namespace;
        /// elements without it are not matched.
        /// </summary>
        private static readonly XNamespace SpringNamespace = "http://www.springframework.net";
        /// <summary>
        /// Throws FileNotFoundException before any parsing if the path does not exist; malformed
        /// XML makes XDocument.Load throw. Groups are converted in the order parser, entity,
        /// writer, and a group whose object is absent is skipped entirely, leaving the bundle
        /// untouched for it.
        /// </summary>
        public static void Convert2009Sp3To2011(string htmlFileTypePath, ISettingsBundle settingsBundle)
        {                                                                              
            if (!File.Exists(htmlFileTypePath))
            {
                throw new FileNotFoundException("sdlfiletype file not found", htmlFileTypePath);
            }

            XDocument htmlFileType = XDocument.Load(htmlFileTypePath);

            // Each lookup returns null when no top-level object with the matching id exists, which
            // is why every conversion is guarded.
            var parserSettings = GetParserSettings(htmlFileType);
            if (parserSettings != null)
            {
                ConvertParserSettings(parserSettings, settingsBundle);
            }

            var entitySettings = GetEntitySettings(htmlFileType);
            if (entitySettings != null)
            {
                ConvertEntitySettings(entitySettings, settingsBundle);
            }

            var writerSettings = GetWriterSettings(htmlFileType);
            if (writerSettings != null)
            {
                ConvertWriterSettings(writerSettings, settingsBundle);
            }
        }

        /// <summary>
        /// Builds one HtmlEntitySettings from the EntitySettings object's properties and saves it.
        /// Unknown property names and properties without a name attribute are ignored.
        /// </summary>
        private static void ConvertEntitySettings(XElement entitySettings, ISettingsBundle settingsBundle)
        {
            var convertedSettings = new HtmlEntitySettings();
            foreach (var propertyElement in entitySettings.Elements(SpringNamespace + "property"))
            {
                var attribute = propertyElement.Attribute("name");
                if (attribute == null)
                {
                    continue;
                }

                switch (attribute.Value)
                {
                    case "ConvertEntities":
                        bool value;
                        // A non-boolean or missing value jumps to the next property, so
                        // ConvertEntities keeps its initial value.
                        if (!bool.TryParse(propertyElement.GetValueElementString(), out value))
                        {
                            continue;
                        }
                        convertedSettings.ConvertEntities = value;
                        break;

                    // Both override properties assign a whole new list, so a property with no
                    // matching objects still replaces the list with an empty one.
                    case "DefaultOverrides":
                        ConvertDefaultOverrides(propertyElement, convertedSettings);
                        break;

                    case "RemoveDefaultOverrides":
                        ConvertRemoveDefaultOverrides(propertyElement, convertedSettings);
                        break;
                }
            }

            convertedSettings.SaveToSettingsBundle(settingsBundle, HtmlFileTypeId);
        }

        private static void ConvertDefaultOverrides(XElement overridesElement, HtmlEntitySettings settings)
        {
            settings.DefaultOverrides = ConvertOverrides(overridesElement);
        }

        private static void ConvertRemoveDefaultOverrides(XElement removeOverridesElement, HtmlEntitySettings settings)
        {
            settings.RemoveDefaultOverrides = ConvertOverrides(removeOverridesElement);
        }

        /// <summary>
        /// Searches the whole subtree rather than direct children, so entity sets wrapped in a list
        /// element are found. The type attribute must match the full type-and-assembly string
        /// exactly. A null element gives an empty list.
        /// </summary>
        private static List<EntitySet> ConvertOverrides(XElement overridesElement)
        {
            var convertedSettings = new List<EntitySet>();
            if (overridesElement != null)
            {
                var entitySets = overridesElement.Descendants(SpringNamespace + "object")
                    .Where(o => Equals((string)o.Attribute("type"), "Garletor.FileTypeSupport.Native.Xml.FilterSettings.EntitySet, Garletor.FileTypeSupport.Native.Xml.FilterSettings"));
                foreach (var xEntitySet in entitySets)
                {
                    convertedSettings.Add(ConvertEntitySettings(xEntitySet));
                }
            }
            return convertedSettings;
        }

        /// <summary>
        /// Same-named overload that turns one EntitySet object into an EntitySet; the remaining
        /// properties keep their defaults when a value fails to parse.
        /// </summary>
        private static EntitySet ConvertEntitySettings(XElement xEntitySet)
        {
            var settings = new EntitySet();
            foreach (var propertyElement in xEntitySet.Elements(SpringNamespace + "property"))
            {
                var attribute = propertyElement.Attribute("name");
                if (attribute==null)
                {
                    continue;
                }

                switch (attribute.Value)
                {
                    case "Name":
                        // Name may become null when the property has no value child.
                        settings.Name = propertyElement.GetValueElementString();
                        break;
                    case "Active":
                        bool isActive;
                        if (!bool.TryParse(propertyElement.GetValueElementString(), out isActive))
                        {
                            continue;
                        }
                        settings.Active = isActive;
                        break;
                    case "IsDefault":
                        bool isDefault;
                        if (!bool.TryParse(propertyElement.GetValueElementString(), out isDefault))
                        {
                            continue;
                        }
                        settings.IsDefault = isDefault;
                        break;

                    case "Mappings":
                        settings.Mappings = ConvertEntityMappings(propertyElement);
                        break;
                }
            }

            return settings;
        }

        /// <summary>
        /// Collects EntityMapping objects under the Mappings property, using the same descendant
        /// search and exact type match as ConvertOverrides.
        /// </summary>
        private static List<EntityMapping> ConvertEntityMappings(XElement entityMappingsElement)
        {
            var convertedSettings = new List<EntityMapping>();
            if (entityMappingsElement!=null)
            {
                var entityMappings = entityMappingsElement.Descendants(SpringNamespace + "object")
                .Where(o => Equals((string)o.Attribute("type"), "Garletor.FileTypeSupport.Native.Xml.FilterSettings.EntityMapping, Garletor.FileTypeSupport.Native.Xml.FilterSettings"));
                foreach (var xEntityMapping in entityMappings)
                {
                    convertedSettings.Add(ConvertEntityMapping(xEntityMapping));
                }
            }
            return convertedSettings;
        }

        private static EntityMapping ConvertEntityMapping(XElement xEntityMapping)
        {
            var settings = new EntityMapping();
            foreach (var propertyElement in xEntityMapping.Elements(SpringNamespace + "property"))
            {
                var attribute = propertyElement.Attribute("name");
                if (attribute==null)
                {
                    continue;
                }

                switch (attribute.Value)
                {
                    case "Name":
                        settings.Name = propertyElement.GetValueElementString();
                        break;
                    case "CharAsInt":
                        int intValue;
                        // CharAsInt must be decimal text; for example "160" becomes 160, while
                        // "0xA0" or an empty value leaves CharAsInt unchanged.
                        if (!int.TryParse(propertyElement.GetValueElementString(), out intValue))
                        {
                            continue;
                        }
                        settings.CharAsInt = intValue;
                        break;
                    case "Active":
                        bool boolValue;
                        // Sets Active only on a successful parse, which has the same effect as the
                        // continue used in the other cases.
                        if (bool.TryParse(propertyElement.GetValueElementString(), out boolValue))
                        {
                            settings.Active = boolValue;
                        }
                        break;
                }
            }
            return settings;
        }

        /// <summary>
        /// Builds HtmlWriterSettings from the WriterSettings object; only MetaCharsetHandling and
        /// Utf8BomHandling are read, and other properties are ignored.
        /// </summary>
        private static void ConvertWriterSettings(XElement writerSettings, ISettingsBundle settingsBundle)
        {
            var convertedSettings = new HtmlWriterSettings();

            foreach (var propertyElement in writerSettings.Elements(SpringNamespace + "property"))
            {
                var attribute = propertyElement.Attribute("name");
                if (attribute == null)
                {
                    continue;
                }

                switch (attribute.Value)
                {
                    case "MetaCharsetHandling":
                        MetaCharsetHandling metaCharsetHandling;
                        // The value text must be a member name of the enum with matching case, or
                        // a number (see TryParseEnum).
                        if (!TryParseEnum(propertyElement.GetValueElementString(), out metaCharsetHandling))
                        {
                            continue;
                        }
                        convertedSettings.MetaCharsetHandling = metaCharsetHandling;
                        break;

                    case "Utf8BomHandling":
                        Utf8BomHandling utf8BomHandling;
                        if (TryParseEnum(propertyElement.GetValueElementString(), out utf8BomHandling))
                        {
                            convertedSettings.Utf8BomHandling = utf8BomHandling;
                        }
                        break;

                   }
            }

            convertedSettings.SaveToSettingsBundle(settingsBundle, HtmlFileTypeId);
        }

        /// <summary>
        /// Script handling is converted and saved as soon as it is met. The other three properties
        /// are only collected, because together they feed a single HtmlElementSettings. If a name
        /// repeats, the last occurrence wins.
        /// </summary>
        private static void ConvertParserSettings(XElement parserSettings, ISettingsBundle settingsBundle)
        {
            XElement preserveLineBreakElement = null;
            XElement elementOverridesElement = null;
            XElement defaultTagTypeElement = null;

            foreach (var propertyElement in parserSettings.Elements(SpringNamespace + "property"))
            {
                var attribute = propertyElement.Attribute("name");
                if (attribute==null)
                {
                    continue;
                }

                switch (attribute.Value)
                {
                    case "ScriptHandling":
                        ConvertScriptHandlingSetting(propertyElement, settingsBundle);
                        break;

                    case"PreserveLinebreaks":
                        preserveLineBreakElement = propertyElement;
                        break;

                    case "DefaultTagType":
                        defaultTagTypeElement = propertyElement;
                        break;

                    case "ElementRuleOverrides":
                        elementOverridesElement = propertyElement;
                        break;

                }
            }

            // Called even when none of the three properties was present, so an HtmlElementSettings
            // is always saved once parser settings exist.
            ConvertElementSettings(preserveLineBreakElement, elementOverridesElement, defaultTagTypeElement, settingsBundle);
        }

        /// <summary>
        /// Any of the three elements may be null: GetValueElementString then returns null, both
        /// TryParse calls fail, and those properties keep their initial values.
        /// </summary>
        private static void ConvertElementSettings(XElement lineBreakElement, XElement overrideElement, XElement defaultTagTypeElement, ISettingsBundle settingsBundle)
        {
            var convertedSettings = new HtmlElementSettings();

            bool preserveLineBreaks;
            if (bool.TryParse(lineBreakElement.GetValueElementString(), out preserveLineBreaks))
            {
                convertedSettings.PreserveLinebreaks= preserveLineBreaks;
            }

            TagType tagType;
            if (TryParseEnum(defaultTagTypeElement.GetValueElementString(), out tagType))
            {
                convertedSettings.DefaultTagType= tagType;
            }

            if (overrideElement != null)
            {
                // Matches element rule objects anywhere below the overrides property by their
                // exact type string.
                var overrideElements = overrideElement.Descendants(SpringNamespace + "object")
                    .Where(o=>(string)o.Attribute("type") == "Garletor.FileTypeSupport.Native.Html.ElementRule, Garletor.FileTypeSupport.Native.Html");
                foreach (var xElementRule in overrideElements)
                {
                    var convertedRule = ConvertElementRule(xElementRule);
                    // Rules are keyed by Name. A rule whose Name is already in the list replaces
                    // it and moves to the end. For example, two overrides both named "p" leave
                    // only the second in the list.
                    var existingRule = convertedSettings.ElementRules.Find(rule => rule.Name == convertedRule.Name);

                    if (existingRule !=null)
                    {
                        convertedSettings.ElementRules.Remove(existingRule);
                    }

                    convertedSettings.ElementRules.Add(convertedRule);
                }
            }

            convertedSettings.SaveToSettingsBundle(settingsBundle, HtmlFileTypeId);
        }

        /// <summary>
        /// Reads one element rule. Enum properties that fail to parse are skipped, and attribute
        /// rules are appended to the rule's list.
        /// </summary>
        private static ElementRule ConvertElementRule(XElement xElementRule)
        {
            ElementRule rule = new ElementRule();            
            foreach (var elementPropertyElement in xElementRule.Elements(SpringNamespace + "property"))
            {
                var attribute = elementPropertyElement.Attribute("name");
                if (attribute==null)
                {
                    continue;
                }
                // Declared before the switch because the case bodies share one scope and a
                // declaration inside one case would clash with the others.
                ElementContentType contentType;
                ContentProtection protectionType;
                TagType tagType;
                switch (attribute.Value)
                {
                    case "Xpath":
                        rule.Xpath = elementPropertyElement.GetValueElementString();
                        break;
                    case "ContentType":
                        if (!TryParseEnum(elementPropertyElement.GetValueElementString(), out contentType))
                        {
                            continue;
                        }
                        rule.ContentType = contentType;
                        break;
                    case "Protection":
                        if (!TryParseEnum(elementPropertyElement.GetValueElementString(), out protectionType))
                        {
                            continue;
                        }
                        rule.Protection= protectionType;
                        break;
                    case "TagType":
                        if (!TryParseEnum(elementPropertyElement.GetValueElementString(), out tagType))
                        {
                            continue;
                        }
                        rule.TagType = tagType;
                        break;
                    // Receives the property element itself, and the attribute rule objects are
                    // searched beneath it.
                    case "AttributeRules":
                        ConvertAttributeRules(elementPropertyElement, rule);
                        break;
                }
            }
            return rule;
        }
                
        /// <summary>
        /// Appends one AttributeRule per matching object, with no check for duplicate names. A rule
        /// is added even when its Name or IsTranslatable could not be read.
        /// </summary>
        private static void ConvertAttributeRules(XElement attributeRules, ElementRule elementRule)
        {
            if (attributeRules != null)
            {
                var xAttributeRules = attributeRules.Descendants(SpringNamespace + "object")
                    .Where(o => (string)o.Attribute("type") == "Garletor.FileTypeSupport.Native.Html.AttributeRule, Garletor.FileTypeSupport.Native.Html");

                foreach (var xAttributeRule in xAttributeRules)
                {
                    var convertedAttributeRule = new AttributeRule();
                    foreach (var propertyElement in xAttributeRule.Elements(SpringNamespace + "property"))
                    {
                        var attribute = propertyElement.Attribute("name");
                        if (attribute==null)
                        {
                            continue;
                        }
                        bool boolValue;

                        switch (attribute.Value)
                        {
                            case"Name":
                                convertedAttributeRule.Name = propertyElement.GetValueElementString();
                                break;
                            case"IsTranslatable":
                                if(bool.TryParse(propertyElement.GetValueElementString(), out boolValue))
                                {
                                    convertedAttributeRule.IsTranslatable = boolValue;
                                }
                                break;
                        }
                    }
                    elementRule.AttributeRules.Add(convertedAttributeRule);
                }
            }
        }

        /// <summary>
        /// Saves a script handling settings group on its own, even when the value fails to parse;
        /// in that case ScriptHandling keeps its initial value.
        /// </summary>
        private static void ConvertScriptHandlingSetting(XElement propertyElement, ISettingsBundle settingsBundle)
        {
            var convertedSettings = new HtmlScriptHandlingSettings();
            
            ScriptHandling scriptHandling;
            if (TryParseEnum(propertyElement.GetValueElementString(), out scriptHandling))
            {
                convertedSettings.ScriptHandling = scriptHandling;
            }

            convertedSettings.SaveToSettingsBundle(settingsBundle, HtmlFileTypeId);
        }

        /// <summary>
        /// Returns the text of the first spring value child. It returns null when the property
        /// element is null or has no value child, and the TryParse callers treat that null as a
        /// failed parse.
        /// </summary>
        private static string GetValueElementString(this XElement propertyElement)
        {
            if (propertyElement!=null)
            {
                var value = propertyElement.Elements(SpringNamespace + "value").FirstOrDefault();
                return value == null ? null : value.Value;             
            }
            return null;
        }

        /// <summary>
        /// Looks only at direct children of the root and returns the first object whose id is
        /// ParserSettings, or null.
        /// </summary>
        private static XElement GetParserSettings(XDocument htmlFileTypeDocument)
        {
            return htmlFileTypeDocument.Root.Elements(SpringNamespace + "object")
                .FirstOrDefault(o => Equals((string)o.Attribute("id"), "ParserSettings"));
        }

        /// <summary>
        /// Same lookup as GetParserSettings, for the WriterSettings id.
        /// </summary>
        private static XElement GetWriterSettings(XDocument htmlFileType)
        {
            return htmlFileType.Root.Elements(SpringNamespace + "object")
               .FirstOrDefault(o => Equals((string)o.Attribute("id"), "WriterSettings"));
        }

        /// <summary>
        /// Same lookup as GetParserSettings, for the EntitySettings id.
        /// </summary>
        private static XElement GetEntitySettings(XDocument htmlFileType)
        {
            return htmlFileType.Root.Elements(SpringNamespace + "object")
               .FirstOrDefault(o => Equals((string)o.Attribute("id"), "EntitySettings"));
        }

        /// <summary>
        /// Returns false with result set to default(T) for null or empty text. Otherwise it relies
        /// on Enum.Parse, which is case-sensitive and also accepts numeric text, so "2" parses even
        /// when no member has that value. Any exception, including one raised when T is not an
        /// enum, becomes false.
        /// </summary>
        public static bool TryParseEnum<T>(string value, out T result)
        {
            result = default (T);
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            try
            {
                result = (T)Enum.Parse(typeof(T), value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
