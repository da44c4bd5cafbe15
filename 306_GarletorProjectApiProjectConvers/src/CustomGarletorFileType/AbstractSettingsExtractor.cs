/*
 * Base for the extractors that each read one group of settings out of a parsed Spring-style file
 * type definition and write it into a settings bundle. Subclasses implement ExtractSettings and
 * use the shared helpers here. Those helpers delegate to CustomGarletorFileTypeConverterUtilities
 * for the "s" namespace prefix and for the configuration id.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Schema;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType
{
    abstract class AbstractSettingsExtractor
    {
        protected XNamespace SpringNamespace { get { return CustomGarletorFileTypeConverterUtilities.SpringNamespace; } }

        /// <summary>
        /// The shown implementations read their group from the document and save it under the id
        /// returned by GetFileTypeConfigurationId, skipping the save when no id is found.
        /// </summary>
        public abstract void ExtractSettings(XDocument inputCustomGarletorFileType, ISettingsBundle outputSettingsBundle);

        protected string GetFileTypeConfigurationId(XDocument customGarletorFileType)
        {
            return CustomGarletorFileTypeConverterUtilities.GetFileTypeDefinitionId(customGarletorFileType);
        }

        /// <summary>
        /// Each call builds a new manager with the "s" prefix bound to the Spring namespace; every
        /// XPath expression in the subclasses depends on that prefix.
        /// </summary>
        protected XmlNamespaceManager CreateXmlNamespaceManager(XDocument customGarletorFileType)
        {
            return CustomGarletorFileTypeConverterUtilities.CreateXmlNamespaceManager(customGarletorFileType);
        }

        /// <summary>
        /// Maps each formatting object to a pair of short type name and StringValue. For example,
        /// "Garletor.FileTypeSupport.Framework.Formatting.Bold, X" becomes "Bold". Items without a type
        /// attribute or without a StringValue are skipped.
        /// </summary>
        protected FormattingGroupSettings MapFormattingItemsToSettings(IEnumerable<XElement> formattingItemsList, XmlNamespaceManager xmlNamespaceManager)
        {
            var formattingSettings = new FormattingGroupSettings();

            foreach (var formattingItem in formattingItemsList)
            {
                var typeValue = formattingItem.Attribute("type");
                if (typeValue == null) continue;

                var formatType = typeValue.Value;
                var index = formatType.IndexOf(",");
                // A type value without a comma stops the whole mapping and null is returned, so
                // items already mapped are dropped along with the rest.
                if (index == -1) return null;

                formatType = formatType.Substring(0, index);
                // Only that one namespace prefix is stripped; a type such as "My.Fmt.Colour, Asm"
                // keeps its full name "My.Fmt.Colour" as the key.
                formatType = formatType.Replace("Garletor.FileTypeSupport.Framework.Formatting.", "");

                var formattingStringValue = formattingItem.XPathSelectElement(
                    "s:property[@name='StringValue']/s:value",
                    xmlNamespaceManager);

                if (formattingStringValue != null)
                {
                    var formattingString = formattingStringValue.Value;
                    formattingSettings.FormattingItems.Add(formatType, formattingString);
                }
            }

            return formattingSettings;
        }
    }
}
