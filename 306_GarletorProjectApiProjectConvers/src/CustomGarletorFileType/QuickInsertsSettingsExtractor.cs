using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;

namespace Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType
{
    /// <summary>
    /// This (internal) class can be used to extract the Quick Inserts settings from an .sdlfiletype
    /// which defines the settings for a custom Studio 2014 (or later) SDLXLIFF Word file type.
    /// </summary>
    internal class QuickInsertsSettingsExtractor : AbstractSettingsExtractor
    {
        #region Constructors
        public QuickInsertsSettingsExtractor() { }
        #endregion

        #region Methods
        /// <summary>
        /// This method is used to extract the properties to be saved in the quick inserts .sdlfiletype from the
        /// .sdlfiletype for a custom SDLXLIFF Word file type.
        /// </summary>
        /// <param name="inputCustomGarletorFileType">The .sdlfiletype to extract the quick inserts from.</param>
        /// <param name="outputSettingsBundle">The settings bundle that contains the quick inserts settings.</param>
        public override void ExtractSettings(XDocument inputCustomGarletorFileType, ISettingsBundle outputSettingsBundle)
        {
            // Create an XML namespace manager for the XPath expression matching used in this class (used in the GetXXX methods below).
            XmlNamespaceManager xmlNamespaceManager = CreateXmlNamespaceManager(inputCustomGarletorFileType);

            // Create a new settings type instance that will be used to save the quick inserts to.
            QuickInsertsSettings quickInsertsSettings = new QuickInsertsSettings();

            // Get the list of quick inserts from the input .sdlfiletype.
            IList<QuickInsertSettings> quickInserts = GetQuickInserts(inputCustomGarletorFileType, xmlNamespaceManager);
            if (quickInserts != null)
            {
                // Quick inserts are added in document order, which is the order they are saved in.
                foreach (QuickInsertSettings quickInsertSettings in quickInserts)
                {
                    quickInsertsSettings.QuickInserts.Add(quickInsertSettings);
                }
            }

            // Save them to the bundle under the key of the .sdlfiletype id of the custom SDLXLIFF Word file type.
            string fileTypeConfigurationId = GetFileTypeConfigurationId(inputCustomGarletorFileType);
            // Without a file type id the settings are not saved at all, so any quick inserts
            // collected above are discarded.
            if (fileTypeConfigurationId != null)
            {
                quickInsertsSettings.SaveToSettingsBundle(outputSettingsBundle, fileTypeConfigurationId);
            }
        }

#region Private methods for getting the quick inserts
        /// <summary>
        /// This method retrieves the list of quick inserts from the input .sdlfiletype.
        /// </summary>
        /// <param name="customGarletorFileType">The document containing the file type's definition.</param>
        /// <param name="xmlNamespaceManager">The XML namespace manager to use for the XPath expressions.</param>
        private IList<QuickInsertSettings> GetQuickInserts(XDocument customGarletorFileType, XmlNamespaceManager xmlNamespaceManager)
        {
            // Get the <object> child element of the <list> child element of the <constructor-arg> child element
            // of the object with Id="QuickTags".
            IEnumerable<XElement> quickTagElements = customGarletorFileType.XPathSelectElements("s:objects/s:object[@id='QuickTags']/s:constructor-arg/s:list/s:object", xmlNamespaceManager);
            IList<QuickInsertSettings> quickInserts = new List<QuickInsertSettings>();
            // The path is relative to the document, so the root element must be "objects" in the
            // namespace bound to the "s" prefix by the namespace manager. Otherwise nothing
            // matches and an empty list is returned.
            foreach (XElement quickTagElement in quickTagElements)
            {
                QuickInsertSettings quickInsert = GetQuickInsert(quickTagElement, xmlNamespaceManager);
                // Items whose markup could not be read are left out rather than stored with empty
                // markup.
                if (quickInsert != null)
                {
                    quickInserts.Add(quickInsert);
                }
            }

            return quickInserts;
        }

        private QuickInsertSettings GetQuickInsert(XElement quickTagElement, XmlNamespaceManager xmlNamespaceManager)
        {
            // Markup is the only required part. Without it nothing is returned and the item is
            // left out of the list. The remaining properties are optional, and when they are
            // absent or unreadable they keep the defaults of QuickInsertSettings.
            BaseMarkupDataType markup = GetQuickInsertMarkup(quickTagElement, xmlNamespaceManager);
            if (markup == null)
            {
                return null;
            }

            QuickInsertSettings quickInsert = new QuickInsertSettings();
            quickInsert.Markup = markup;

            string commandId = GetQuickInsertCommandId(quickTagElement, xmlNamespaceManager);
            if (commandId != null)
            {
                quickInsert.CommandId = commandId;
            }
            string commandName = GetQuickInsertCommandName(quickTagElement, xmlNamespaceManager);
            if (commandName != null)
            {
                quickInsert.CommandName = commandName;
            }
            string description = GetQuickInsertDescription(quickTagElement, xmlNamespaceManager);
            if (description != null)
            {
                quickInsert.Description = description;
            }
            bool? displayOnToolBar = GetQuickInsertDisplayOnToolBar(quickTagElement, xmlNamespaceManager);
            if (displayOnToolBar.HasValue)
            {
                quickInsert.DisplayOnToolbar = displayOnToolBar.Value;
            }

            return quickInsert;
        }

        private string GetQuickInsertCommandId(XElement quickTagElement, XmlNamespaceManager xmlNamespaceManager)
        {
            return GetPropertyString(quickTagElement, xmlNamespaceManager, "CommandId");
        }

        private string GetQuickInsertCommandName(XElement quickTagElement, XmlNamespaceManager xmlNamespaceManager)
        {
            return GetPropertyLocalizableString(quickTagElement, xmlNamespaceManager, "CommandName");
        }

        private string GetQuickInsertDescription(XElement quickTagElement, XmlNamespaceManager xmlNamespaceManager)
        {
            return GetPropertyLocalizableString(quickTagElement, xmlNamespaceManager, "Description");
        }

        private bool? GetQuickInsertDisplayOnToolBar(XElement quickTagElement, XmlNamespaceManager xmlNamespaceManager)
        {
            string value = GetPropertyString(quickTagElement, xmlNamespaceManager, "DisplayOnToolBar");
            bool displayOnToolBar;
            // bool.TryParse ignores case, so both "True" and "false" are accepted. A missing or
            // unparsable value returns null and leaves the toolbar setting at its default.
            if (bool.TryParse(value, out displayOnToolBar))
            {
                return displayOnToolBar;
            }
            return null;
        }

        private BaseMarkupDataType GetQuickInsertMarkup(XElement quickTagElement, XmlNamespaceManager xmlNamespaceManager)
        {
            // Get the <object> child element of the <list> child element of the <constructor-arg> child element
            // within this quick tag element (which can be a text, a placeholder tag or a tag pair).
            // Based on the full assembly reference type name of the created object, select the relevant .Net type.
            IEnumerable<XElement> constructorArgs = quickTagElement.XPathSelectElements("s:constructor-arg/s:list/s:object", xmlNamespaceManager);
            // The number of constructor objects selects which constructor form is read. Only the
            // first object's type attribute decides the markup kind.
            int constructorArgsCount = constructorArgs.Count();
            if (constructorArgsCount > 0)
            {
                string typeValue = GetFirstConstructorArgTypeValue(constructorArgs, xmlNamespaceManager);
                if (typeValue != null)
                {
                    string typeName = GetTypeName(typeValue);
                    switch (typeName)
                    {
                        case "Garletor.FileTypeSupport.Framework.Bilingual.Text":
                            // Text is constructed with 1 or 3 parameters.
                            // With 3 parameters, the first and the last one hold the start and end text of a text pair.
                            if (constructorArgsCount == 1)
                            {
                                return GetQuickInsertTextMarkup(constructorArgs.ElementAt(0), xmlNamespaceManager);
                            }
                            else if (constructorArgsCount == 3)
                            {
                                // For the three-argument form, the middle argument is ignored.
                                // Only the first and third objects supply the start and end text.
                                return GetQuickInsertTextPair(constructorArgs.ElementAt(0), constructorArgs.ElementAt(2), xmlNamespaceManager);
                            }
                            // A count other than 1 or 3 falls out of the switch and returns null,
                            // so that quick insert is skipped.
                            break;
                        case "Garletor.FileTypeSupport.Framework.Bilingual.PlaceholderTag":
                            // Only a placeholder tag constructed with 1 parameter is handled.
                            if (constructorArgsCount == 1)
                            {
                                return GetQuickInsertPlaceholderTag(constructorArgs.ElementAt(0), xmlNamespaceManager);
                            }
                            break;
                        case "Garletor.FileTypeSupport.Framework.Bilingual.TagPair":
                            // Only a tag pair constructed with 1 parameter is handled.
                            if (constructorArgsCount == 1)
                            {
                                return GetQuickInsertTagPair(constructorArgs.ElementAt(0), xmlNamespaceManager);
                            }
                            break;
                    }
                }
            }

            return null;
        }

        private BaseMarkupDataType GetQuickInsertTextMarkup(XElement textElement, XmlNamespaceManager xmlNamespaceManager)
        {
            // Get the <value> child element of the <property> child element with @name='Text'
            // within the <object> child element of the <property> child element with @name='Properties'
            // within the first <object> child element of the <constructor-arg> child element of the @type="Garletor.FileTypeSupport.Framework.Bilingual.Text, Garletor.FileTypeSupport.Framework.Core".
            XElement textValueElement = textElement.XPathSelectElement("s:property[@name='Properties']/s:object/s:property[@name='Text']/s:value", xmlNamespaceManager);
            if (textValueElement != null)
            {
                // Value concatenates all descendant text. An empty value element gives an empty
                // string and still produces a text quick insert.
                string text = textValueElement.Value;
                if (text != null)
                {
                    // Construct the text markup quick insert settings.
                    return new TextMarkup() { Text = text };
                }
            }

            return null;
        }

        private BaseMarkupDataType GetQuickInsertTextPair(XElement startTextElement, XElement endTextElement, XmlNamespaceManager xmlNamespaceManager)
        {
            // Get the <value> child element of the <property> child element with @name='Text'
            // within the <object> child element of the <property> child element with @name='Properties'
            // within the first <object> child element of the <constructor-arg> child element of the @type="Garletor.FileTypeSupport.Framework.Bilingual.Text, Garletor.FileTypeSupport.Framework.Core".
            XElement startTextValueElement = startTextElement.XPathSelectElement("s:property[@name='Properties']/s:object/s:property[@name='Text']/s:value", xmlNamespaceManager);
            if (startTextValueElement != null)
            {
                string startText = startTextValueElement.Value;
                if (startText != null)
                {
                    // The end text is looked up only after the start text is found, and both must
                    // exist for a pair to be created. A half pair never becomes a single text
                    // insert.
                    XElement endTextValueElement = endTextElement.XPathSelectElement("s:property[@name='Properties']/s:object/s:property[@name='Text']/s:value", xmlNamespaceManager);
                    if (endTextValueElement != null)
                    {
                        string endText = endTextValueElement.Value;
                        if (endText != null)
                        {
                            // Construct the text pair markup quick insert settings.
                            return new TextPairMarkup() { StartText = startText, EndText = endText };
                        }
                    }
                }
            }

            return null;
        }

        private BaseMarkupDataType GetQuickInsertPlaceholderTag(XElement placeholderTagElement, XmlNamespaceManager xmlNamespaceManager)
        {
            // Get the <value> child element of the <property> child element with @name='TagContent'
            // within the <object> child element of the <property> child element with @name='Properties'
            // within the first <object> child element of the <constructor-arg> child element of the @type="Garletor.FileTypeSupport.Framework.Bilingual.PlaceholderTag, Garletor.FileTypeSupport.Framework.Core".
            XElement tagContentValueElement = placeholderTagElement.XPathSelectElement("s:property[@name='Properties']/s:object/s:property[@name='TagContent']/s:value", xmlNamespaceManager);
            if (tagContentValueElement != null)
            {
                string tagContent = tagContentValueElement.Value;
                // Placeholder tags whose content is an entity are skipped, and so are placeholders
                // that lack a text equivalent.
                if (tagContent != null && !IsEntityTagContent(tagContent))
                {
                    // Get the <value> child element of the <property> child element with @name='TextEquivalent'
                    // within the <object> child element of the <property> child element with @name='Properties'
                    // within the first <object> child element of the <constructor-arg> child element of the @type="Garletor.FileTypeSupport.Framework.Bilingual.PlaceholderTag, Garletor.FileTypeSupport.Framework.Core".
                    XElement textEquivalentValueElement = placeholderTagElement.XPathSelectElement("s:property[@name='Properties']/s:object/s:property[@name='TextEquivalent']/s:value", xmlNamespaceManager);
                    if (textEquivalentValueElement != null)
                    {
                        string textEquivalent = textEquivalentValueElement.Value;
                        if (textEquivalent != null)
                        {
                            // Construct the placeholder tag markup quick insert settings.
                            // Remove the XML brackets from the tag content.
                            return new PlaceholderTagMarkup() { Text = RemoveXmlBrackets(tagContent), TextEquivalent = textEquivalent };
                        }
                    }
                }
            }

            return null;
        }

        private BaseMarkupDataType GetQuickInsertTagPair(XElement tagPairElement, XmlNamespaceManager xmlNamespaceManager)
        {
            // Get the <value> child element of the <property> child element with @name='TagContent'
            // within the <object> child element of the <property> child element with @name='StartTagProperties'
            // within the first <object> child element of the <constructor-arg> child element of the @type="Garletor.FileTypeSupport.Framework.Bilingual.TagPair, Garletor.FileTypeSupport.Framework.Core".
            XElement startTagContentValueElement = tagPairElement.XPathSelectElement("s:property[@name='StartTagProperties']/s:object/s:property[@name='TagContent']/s:value", xmlNamespaceManager);
            if (startTagContentValueElement != null)
            {
                string startTagContent = startTagContentValueElement.Value;
                if (startTagContent != null && !IsEntityTagContent(startTagContent))
                {
                    // Get the <value> child element of the <property> child element with @name='TagContent'
                    // within the <object> child element of the <property> child element with @name='EndTagProperties'
                    // within the first <object> child element of the <constructor-arg> child element of the @type="Garletor.FileTypeSupport.Framework.Bilingual.TagPair, Garletor.FileTypeSupport.Framework.Core".
                    XElement endTagContentValueElement = tagPairElement.XPathSelectElement("s:property[@name='EndTagProperties']/s:object/s:property[@name='TagContent']/s:value", xmlNamespaceManager);
                    // A missing end tag value is turned into null here, so a tag pair without end
                    // tag content is rejected just like one with entity content.
                    string endTagContent = endTagContentValueElement != null ? endTagContentValueElement.Value : null;
                    if (endTagContent != null && !IsEntityTagContent(endTagContent))
                    {
                        TagPairMarkup tagPairMarkup = new TagPairMarkup();

                        // Remove the XML brackets from both the start and the end tag content.
                        tagPairMarkup.StartTagText = RemoveXmlBrackets(startTagContent);
                        tagPairMarkup.EndTagText = RemoveXmlBrackets(endTagContent);

                        // If there is mapping of the formatting items from the .sdlfiletype to TS format tags,
                        // add it to the tag pair markup quick insert settings.
                        IEnumerable<XElement> formattingItemElements = tagPairElement.XPathSelectElements("s:property[@name='StartTagProperties']/s:object/s:property[@name='Formatting']/s:object/s:constructor-arg/s:list/s:object", xmlNamespaceManager);
                        // XPathSelectElements returns an empty sequence rather than null when
                        // nothing matches, so the formatting mapping always runs, with an empty
                        // sequence when no formatting is defined. Formatting is read only from the
                        // start tag properties.
                        if (formattingItemElements != null)
                        {
                            tagPairMarkup.Formatting = MapFormattingItemsToSettings(formattingItemElements, xmlNamespaceManager);
                        }

                        return tagPairMarkup;
                    }
                }
            }

            return null;
        }

        private bool IsEntityTagContent(string tagContent)
        {
            // Content that starts with "&" after trimming is treated as an entity rather than tag
            // markup, so the caller returns null and the whole quick insert is dropped.
            return tagContent.Trim().StartsWith("&");
        }

        private string RemoveXmlBrackets(string tagContent)
        {
            // Whitespace is trimmed first so it cannot hide the brackets. For example, " </b> "
            // becomes "b", "<br/>" becomes "br" and "<b>" becomes "b". At most one leading and one
            // trailing bracket form is removed.
            tagContent = tagContent.Trim();
            // "</" must be tested before "<", because "<" also matches a closing tag and would
            // leave the slash behind.
            if (tagContent.StartsWith("</"))
            {
                tagContent = tagContent.Substring(2);
            }
            else if (tagContent.StartsWith("<"))
            {
                tagContent = tagContent.Substring(1);
            }
            // "/>" must be tested before ">" for the same reason, or a self-closing tag would keep
            // its slash.
            if (tagContent.EndsWith("/>"))
            {
                tagContent = tagContent.Substring(0, tagContent.Length - 2);
            }
            else if (tagContent.EndsWith(">"))
            {
                tagContent = tagContent.Substring(0, tagContent.Length - 1);
            }
            return tagContent;
        }

        private string GetFirstConstructorArgTypeValue(IEnumerable<XElement> constructorArgs, XmlNamespaceManager xmlNamespaceManager)
        {
            // First() throws on an empty sequence, so this relies on the caller having checked for
            // at least one element.
            XElement constructorArg = constructorArgs.First();
            if (constructorArg != null)
            {
                XAttribute typeAttribute = constructorArg.Attribute("type");
                if (typeAttribute != null)
                {
                    string typeValue = typeAttribute.Value;
                    if (typeValue != null)
                    {
                        return typeValue;
                    }
                }
            }

            return null;
        }

        private string GetTypeName(string typeAssemblyName)
        {
            // An assembly-qualified value such as "Namespace.Type, Assembly" yields
            // "Namespace.Type". A value without a comma returns null, so no case in the markup
            // switch matches and the quick insert is dropped.
            string[] typeParts = typeAssemblyName.Split(',');
            if (typeParts.Length > 1)
            {
                return typeParts[0];
            }

            return null;
        }

        private string GetPropertyString(XElement quickTagElement, XmlNamespaceManager xmlNamespaceManager, string propertyName)
        {
            // Get the <value> child element of the <property> child element with @name='propertyName'
            // within the current quick tag element.
            XElement propertyValueElement = quickTagElement.XPathSelectElement("s:property[@name='" + propertyName + "']/s:value", xmlNamespaceManager);
            if (propertyValueElement != null)
            {
                return propertyValueElement.Value;
            }

            return null;
        }

        private string GetPropertyLocalizableString(XElement quickTagElement, XmlNamespaceManager xmlNamespaceManager, string propertyName)
        {
            // Get the <value> child element of the <constructor-arg> child element of the <object> child element
            // of the <property> child element with @name='propertyName'
            // within the current quick tag element.
            XElement propertyValueElement = quickTagElement.XPathSelectElement("s:property[@name='" + propertyName + "']/s:object/s:constructor-arg/s:value", xmlNamespaceManager);
            if (propertyValueElement != null && propertyValueElement.Value != null)
            {
                // The value is actually a serialized Garletor.Core.Globalization.LocalizableString object instance.
                // Create an instance of this object by deserializing this value and get its Content property value.
                try
                {
                    // Any failure while reading the serialized value is swallowed and gives null,
                    // so a malformed name or description leaves that field unset instead of
                    // aborting the extraction.
                    LocalizableString localizableString = new LocalizableString(propertyValueElement.Value);
                    return localizableString.Content;
                }
                catch 
                { }
            }

            return null;
        }
#endregion
#endregion
    }
}
