/*
 * Converts the parser rules of a custom file type definition into XmlParserSettings and saves them
 * in a settings bundle. PopulateXmlParserRules walks each rule element under ParserRules and uses
 * its type attribute to choose a translate rule or a within-text rule. It then fills the shared
 * fields, context properties, tag pair formatting and advanced tag properties through the private
 * mappers. Those mappers and GetXElementValueBooleanProperty read _xmlNamespaceManager, which
 * PopulateXmlParserRules sets first, so they may only run after it. Here the bundle is written
 * only when the identifier is neither null nor empty.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType
{
    internal class ParserSettingsExtractor : AbstractSettingsExtractor
    {
        #region Private fields.
        /// <summary>
        /// Set at the start of PopulateXmlParserRules and read by every mapper below to resolve the
        /// "s" prefix in their XPath queries. It stays null until that call.
        /// </summary>
        private XmlNamespaceManager _xmlNamespaceManager;
        #endregion

        #region Public methods.
        /// <summary>
        /// An XmlParserSettings with no rules is still saved whenever the identifier is non-empty.
        /// </summary>
        public override void ExtractSettings(XDocument inputCustomGarletorFileType, ISettingsBundle outputSettingsBundle)
        {
            var parserSettings = new XmlParserSettings();

            // Parser rules.
            PopulateXmlParserRules(inputCustomGarletorFileType, parserSettings);

            // Document file type configuration identifier.
            var fileTypeConfigurationIdentifier = GetFileTypeConfigurationId(inputCustomGarletorFileType);
            if (!string.IsNullOrEmpty(fileTypeConfigurationIdentifier))
            {
                parserSettings.SaveToSettingsBundle(outputSettingsBundle, fileTypeConfigurationIdentifier);
            }
        }
        #endregion

        #region Private Methods.
        private void PopulateXmlParserRules(XDocument customGarletorFileType, XmlParserSettings settings)
        {
            _xmlNamespaceManager = CreateXmlNamespaceManager(customGarletorFileType);
            // Each child element of the list, whatever its name, is treated as one rule.
            var xmlParserRuleElements = customGarletorFileType.XPathSelectElements("s:objects/s:object[@id='Extractor']/s:property[@name='NativeExtractor']/s:object/s:property[@name='Parser']/s:object/s:property[@name='ParserSettings']/s:object/s:property[@name='ParserRules']/s:object/s:constructor-arg/s:list/*", _xmlNamespaceManager);
            foreach (var xmlParserRuleElement in xmlParserRuleElements)
            {
                // Reads the attribute named type with no namespace. An element without it is
                // skipped entirely and no rule is created.
                var xsiType = xmlParserRuleElement.Attribute("type");
                if (xsiType != null)
                {
                    XmlParserRule xmlParserRule = null;

                    // XmlParserTranslateRule case or
                    // XmlParserWithinTextRule case
                    switch (xsiType.Value.StartsWith(@"Garletor.FileTypeSupport.Native.Xml.FilterSettings.XmlParserTranslateRule") ? "XmlParserTranslateRule" : "XmlParserWithinTextRule")
                    {
                        case "XmlParserTranslateRule":
                            xmlParserRule = new XmlParserTranslateRule();
                            // The rule is added before its fields are filled. This works because
                            // the collection holds a reference to the same object; the null
                            // assignment and the use of `as` show the rule is a reference type.
                            settings.ParserRules.TranslateRules.Add(xmlParserRule as XmlParserTranslateRule);
                            var xmlParserTranslateRuleTranslateElement = xmlParserRuleElement.XPathSelectElement("s:property[@name='Translate']/s:value", _xmlNamespaceManager);
                            if (xmlParserTranslateRuleTranslateElement != null)
                            {
                                ((XmlParserTranslateRule)xmlParserRule).Translate = xmlParserTranslateRuleTranslateElement.Value;
                            }
                            break;
                        case "XmlParserWithinTextRule":
                            xmlParserRule = new XmlParserWithinTextRule();
                            settings.ParserRules.WithinTextRules.Add(xmlParserRule as XmlParserWithinTextRule);
                            var xmlParserWithinTextRuleWithinTextElement = xmlParserRuleElement.XPathSelectElement("s:property[@name='WithinText']/s:value", _xmlNamespaceManager);
                            if (xmlParserWithinTextRuleWithinTextElement != null)
                            {
                                ((XmlParserWithinTextRule)xmlParserRule).WithinText = xmlParserWithinTextRuleWithinTextElement.Value;
                            }
                            break;
                    }

                    // XPathSelector, WhitespaceSetting and IsActive are shared by both rule kinds.
                    // They are set through the base reference created in the switch and copied as
                    // raw text.
                    var xmlParserRuleXpathSelectorElement = xmlParserRuleElement.XPathSelectElement("s:property[@name='XPathSelector']/s:value", _xmlNamespaceManager);
                    if (xmlParserRuleXpathSelectorElement != null)
                    {
                        xmlParserRule.XPathSelector = xmlParserRuleXpathSelectorElement.Value;
                    }

                    var xmlParserRuleWhitespaceSettingElement = xmlParserRuleElement.XPathSelectElement("s:property[@name='WhitespaceSetting']/s:value", _xmlNamespaceManager);
                    if (xmlParserRuleWhitespaceSettingElement != null)
                    {
                        xmlParserRule.WhitespaceSetting = xmlParserRuleWhitespaceSettingElement.Value;
                    }

                    var xmlParserRuleIsActiveElement = xmlParserRuleElement.XPathSelectElement("s:property[@name='IsActive']/s:value", _xmlNamespaceManager);
                    if (xmlParserRuleIsActiveElement != null)
                    {
                        // IsActive takes the text as is, unlike the flags in
                        // MapAdvancedTagProperties, which are parsed as booleans.
                        xmlParserRule.IsActive = xmlParserRuleIsActiveElement.Value;
                    }

                    var tagPairFormattingObjectElement = xmlParserRuleElement.XPathSelectElement("s:property[@name='XmlContextProperties']/s:object", _xmlNamespaceManager);
                    if (tagPairFormattingObjectElement != null)
                    {
                        MapXmlContextProperties(tagPairFormattingObjectElement, xmlParserRule);
                    }

                    // TagPairFormattingSettings is always assigned. When the path matches nothing,
                    // MapFormattingItemsToSettings receives an empty sequence.
                    var tagPairFormattingMapObjectElements = xmlParserRuleElement.XPathSelectElements("s:property[@name='TagPairFormatting']/s:object/s:constructor-arg/s:list/*", _xmlNamespaceManager);
                    xmlParserRule.TagPairFormattingSettings = MapFormattingItemsToSettings(tagPairFormattingMapObjectElements, _xmlNamespaceManager);

                    // Advanced properties are replaced only when their object element exists;
                    // otherwise the rule keeps what its constructor set.
                    var advancedTagPropertiesObjectelement = xmlParserRuleElement.XPathSelectElement("s:property[@name='AdvancedTagProperties']/s:object", _xmlNamespaceManager);
                    if (advancedTagPropertiesObjectelement != null)
                    {
                        xmlParserRule.AdvancedTagProperties = MapAdvancedTagProperties(advancedTagPropertiesObjectelement);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new XmlParserRuleAdvancedTagProperties and overwrites only the properties whose
        /// source exists and parses. Absent or malformed values leave the new object's own
        /// defaults.
        /// </summary>
        private XmlParserRuleAdvancedTagProperties MapAdvancedTagProperties(XElement xmlAdvancedTagPropertiesObjectElement)
        {
            var xmlParserRuleAdvancedTagProperties = new XmlParserRuleAdvancedTagProperties();

            // IsWordStop.
            var isWordStop = GetXElementValueBooleanProperty(xmlAdvancedTagPropertiesObjectElement, "IsWordStop");
            if (isWordStop.HasValue)
            {
                xmlParserRuleAdvancedTagProperties.IsWordStop = isWordStop.Value;
            }

            // CanHide.
            var canHide = GetXElementValueBooleanProperty(xmlAdvancedTagPropertiesObjectElement, "CanHide");
            if (canHide.HasValue)
            {
                xmlParserRuleAdvancedTagProperties.CanHide = canHide.Value;
            }

            // TextEquivalent.
            var textEquivalentElement = xmlAdvancedTagPropertiesObjectElement.XPathSelectElement("s:property[@name='TextEquivalent']/s:value", _xmlNamespaceManager);
            if (textEquivalentElement != null)
            {
                xmlParserRuleAdvancedTagProperties.TextEquivalent = textEquivalentElement.Value;
            }

            // IsSoftBreak.
            var isSoftBreak = GetXElementValueBooleanProperty(xmlAdvancedTagPropertiesObjectElement, "IsSoftBreak");
            if (isSoftBreak.HasValue)
            {
                xmlParserRuleAdvancedTagProperties.IsSoftBreak = isSoftBreak.Value;
            }

            // SegmentationHint.
            var segmentationHintElement = xmlAdvancedTagPropertiesObjectElement.XPathSelectElement("s:property[@name='SegmentationHint']/s:value", _xmlNamespaceManager);
            if (segmentationHintElement != null)
            {
                // An unknown SegmentationHint name makes Enum.Parse throw ArgumentException.
                // Catching it leaves the property at its default.
                try
                {
                    xmlParserRuleAdvancedTagProperties.SegmentationHint = (SegmentationHint)Enum.Parse(typeof(SegmentationHint), segmentationHintElement.Value, true);
                }
                catch (ArgumentException)
                {
                }
            }

            // MinimumLength.
            var minimumLengthElement = xmlAdvancedTagPropertiesObjectElement.XPathSelectElement("s:property[@name='MinimumLength']/s:value", _xmlNamespaceManager);
            if (minimumLengthElement != null)
            {
                // Length limits are copied as text; no numeric check happens here.
                xmlParserRuleAdvancedTagProperties.MinimumLength = minimumLengthElement.Value;
            }

            // MaximumLength.
            var maximumLengthElement = xmlAdvancedTagPropertiesObjectElement.XPathSelectElement("s:property[@name='MaximumLength']/s:value", _xmlNamespaceManager);
            if (maximumLengthElement != null)
            {
                xmlParserRuleAdvancedTagProperties.MaximumLength = maximumLengthElement.Value;
            }

            return xmlParserRuleAdvancedTagProperties;
        }

        /// <summary>
        /// Builds XmlContextProperties for one rule and assigns it at the end, replacing any
        /// earlier value. StructureContextIndex is set only when its text parses as an int: "2"
        /// gives 2, while "two" or an empty value leaves it unchanged.
        /// </summary>
        private void MapXmlContextProperties(XElement xmlContextPropertiesObjectElement, XmlParserRule rule)
        {
            var xmlContextPropertiesTarget = new XmlContextProperties();

            // StructureContextIndex.
            var structureContextIndexElement = xmlContextPropertiesObjectElement.XPathSelectElement("s:property[@name='StructureContextIndex']/s:value", _xmlNamespaceManager);
            int structureContextIndex;
            if ((structureContextIndexElement != null) && (int.TryParse(structureContextIndexElement.Value, out structureContextIndex)))
            {
                xmlContextPropertiesTarget.StructureContextIndex = structureContextIndex;
            }

            // MustUseDisplayName.
            var mustUseDisplayName = GetXElementValueBooleanProperty(xmlContextPropertiesObjectElement, "MustUseDisplayName");
            if (mustUseDisplayName.HasValue)
            {
                xmlContextPropertiesTarget.MustUseDisplayName = mustUseDisplayName.Value;
            }

            // InheritFromParent.
            var inheritFromParent = GetXElementValueBooleanProperty(xmlContextPropertiesObjectElement, "InheritFromParent");
            if (inheritFromParent.HasValue)
            {
                xmlContextPropertiesTarget.InheritFromParent = inheritFromParent.Value;
            }

            // XmlContextInfos.
            var contextInfoObjectElements = xmlContextPropertiesObjectElement.XPathSelectElements("s:constructor-arg/s:list/*", _xmlNamespaceManager);
            foreach (var xmlContextInfoElement in contextInfoObjectElements)
            {
                MapXmlContextInfo(xmlContextInfoElement, xmlContextPropertiesTarget);
            }

            rule.XmlContextProperties = xmlContextPropertiesTarget;
        }

        /// <summary>
        /// Builds one XmlContextInfo and appends it to the given properties.
        /// DefaultFormattingSettings is always assigned, from an empty sequence when no formatting
        /// list exists. The six text fields are copied only when their value elements exist.
        /// </summary>
        private void MapXmlContextInfo(XElement xmlContextInfoElement, XmlContextProperties xmlContextProperties)
        {
            var xmlContextInfoTarget = new XmlContextInfo();
            var tagPairFormattingObjectElements = xmlContextInfoElement.XPathSelectElements("s:property[@name='DefaultFormatting']/s:object/s:constructor-arg/s:list/*", _xmlNamespaceManager);
            xmlContextInfoTarget.DefaultFormattingSettings = MapFormattingItemsToSettings(tagPairFormattingObjectElements, _xmlNamespaceManager);

            var contextTypeObjectElement = xmlContextInfoElement.XPathSelectElement("s:property[@name='ContextType']/s:value", _xmlNamespaceManager);
            if (contextTypeObjectElement != null)
            {
                xmlContextInfoTarget.ContextType = contextTypeObjectElement.Value;
            }

            var displayNameObjectElement = xmlContextInfoElement.XPathSelectElement("s:property[@name='DisplayName']/s:value", _xmlNamespaceManager);
            if (displayNameObjectElement != null)
            {
                xmlContextInfoTarget.DisplayName = displayNameObjectElement.Value;
            }

            var displayCodeObjectElement = xmlContextInfoElement.XPathSelectElement("s:property[@name='DisplayCode']/s:value", _xmlNamespaceManager);
            if (displayCodeObjectElement != null)
            {
                xmlContextInfoTarget.DisplayCode = displayCodeObjectElement.Value;
            }

            var descriptionObjectElement = xmlContextInfoElement.XPathSelectElement("s:property[@name='Description']/s:value", _xmlNamespaceManager);
            if (descriptionObjectElement != null)
            {
                xmlContextInfoTarget.Description = descriptionObjectElement.Value;
            }

            var displayColorObjectElement = xmlContextInfoElement.XPathSelectElement("s:property[@name='DisplayColor']/s:value", _xmlNamespaceManager);
            if (displayColorObjectElement != null)
            {
                xmlContextInfoTarget.DisplayColor = displayColorObjectElement.Value;
            }

            var contextPurposeObjectelement = xmlContextInfoElement.XPathSelectElement("s:property[@name='ContextPurpose']/s:value", _xmlNamespaceManager);
            if (contextPurposeObjectelement != null)
            {
                xmlContextInfoTarget.ContextPurpose = contextPurposeObjectelement.Value;
            }

            xmlContextProperties.Add(xmlContextInfoTarget);
        }

        /// <summary>
        /// Returns the parsed boolean of the named property's value element. It returns null when
        /// that element is missing or its text is not "true" or "false" in some casing, so callers
        /// keep their defaults. The name is spliced into the XPath text, so it must not contain an
        /// apostrophe.
        /// </summary>
        private bool? GetXElementValueBooleanProperty(XElement element, string propertyName)
        {
            var propertyValueElement = element.XPathSelectElement("s:property[@name='" + propertyName + "']/s:value", _xmlNamespaceManager);
            bool propertyValue;
            if ((propertyValueElement != null) && (bool.TryParse(propertyValueElement.Value, out propertyValue)))
            {
                return propertyValue;
            }
            return null;
        }
        #endregion
    }
}
