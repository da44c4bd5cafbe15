using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.AdministrationUI.QuickTagsUI;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.QuickTags
{
    /// <summary>
    /// The quick inserts page of the XML file types: the elements it offers are the inline elements of the file
    /// type's parser rules, each as a placeholder and as a tag pair, with the attributes the rules name.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xml_2_QuickTagsSettings",
        Name = "QuickTagsSettings_Name",
        Description = "QuickTagsSettings_Description",
        HelpTopic = "QuickInsert")]
    public class XmlQuickTagsSettingsPage : QuickTagsSettingsPage
    {
        private static readonly Regex ElementRegex = new Regex(@"^(.*/)?(?<element>[^/@\*\[\]]+)(\[[^/]+\])?$");
        private static readonly Regex AttributeRegex = new Regex(@"^(.*/)?@(?<attribute>[^/@\*\[\]]+)(\[[^/]+\])?$");
        private static readonly Regex LocalNameRegex = new Regex(@"^(.*/)?\*\[local-name\(\)\s*=\s*'(?<element>[^']+)'\]$");

        public XmlQuickTagsSettingsPage()
        {
            AllowEdit = true;
        }

        /// <summary>
        /// The parser rules of the file type, read from the bundle; a file type may give its own.
        /// </summary>
        protected virtual XmlParserSettings InitializeParserSettings()
        {
            return new XmlParserSettings();
        }

        public override void OnActivate()
        {
            base.OnActivate();
            Elements = ElementsFromRules();
        }

        /// <summary>
        /// The elements of the inline rules, each as a placeholder and a tag pair.
        /// </summary>
        public IElementInfo[] ElementsFromRules()
        {
            var parserSettings = InitializeParserSettings();
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                parserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            var attributes = parserSettings.TranslateRules.Cast<XmlParserRule>().Concat(parserSettings.WithinTextRules)
                .Select(rule => AttributeRegex.Match(rule.XPathSelector ?? string.Empty))
                .Where(match => match.Success)
                .Select(match => match.Groups["attribute"].Value)
                .Distinct()
                .Select(name => (IAttributeInfo)new AttributeInfo(name))
                .ToArray();
            var elements = new List<IElementInfo>();
            foreach (var element in parserSettings.WithinTextRules.Where(rule => rule.WithinText == "yes").Select(rule => ElementName(rule.XPathSelector)).Where(name => name != null).Distinct())
            {
                elements.Add(new ElementInfo(element, true, attributes));
                elements.Add(new ElementInfo(element, false, attributes));
            }
            return elements.ToArray();
        }

        private static string ElementName(string xPath)
        {
            var match = LocalNameRegex.Match(xPath ?? string.Empty);
            if (!match.Success)
            {
                match = ElementRegex.Match(xPath ?? string.Empty);
            }
            return match.Success ? match.Groups["element"].Value : null;
        }
    }
}
