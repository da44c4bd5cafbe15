using System.Collections.Generic;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.AdministrationUI.QuickTagsUI;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// The quick inserts page of an XML file type: the elements and attributes it offers come from the file type's
    /// parser rules (read from the bundle into <see cref="_parserSettings"/>, which a file type may replace with its own).
    /// </summary>
    public class XmlQuickTagsSettingsPage : QuickTagsSettingsPage
    {
        protected XmlParserSettings _parserSettings = new XmlParserSettings();

        public XmlQuickTagsSettingsPage()
        {
            AllowEdit = true;
        }

        public override void OnActivate()
        {
            base.OnActivate();

            LoadElementsFromRules();
        }

        private void LoadElementsFromRules()
        {
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                _parserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            Dictionary<string, string> elements = new Dictionary<string, string>();
            Dictionary<string, string> attributes = new Dictionary<string, string>();

            //Extract elements and attributes from parser within-text rules.
            string element;
            foreach (XmlParserWithinTextRule withinTextRule in _parserSettings.ParserRules.WithinTextRules)
            {
                // Only within-text rules marked "yes" give element tags, but any rule whose
                // selector ends in an attribute adds that attribute whatever its flag says.
                if (withinTextRule.WithinText == "yes" && IsElementXPath(withinTextRule.XPathSelector, out element) && elements.ContainsKey(element) == false)
                    elements.Add(element, string.Empty);

                string attribute;
                if (IsAttributeXPath(withinTextRule.XPathSelector, out attribute) && attributes.ContainsKey(attribute) == false)
                    attributes.Add(attribute, string.Empty);
            }

            //Extract attributes from parser translate rules.
            string attribute2;
            foreach (XmlParserTranslateRule translateRule in _parserSettings.ParserRules.TranslateRules)
                if (IsAttributeXPath(translateRule.XPathSelector, out attribute2) && attributes.ContainsKey(attribute2) == false)
                    attributes.Add(attribute2, string.Empty);

            IAttributeInfo[] attributeInfo = new IAttributeInfo[attributes.Keys.Count];
            {
                int i = 0;
                foreach (string attrib in attributes.Keys)
                    attributeInfo[i++] = new AttributeInfo(attrib);
            }

            {
                // Two entries per element: a standalone tag and a tag pair.
                IElementInfo[] elementInfo = new IElementInfo[elements.Keys.Count * 2];
                int i = 0;

                foreach (string elem in elements.Keys)
                {
                    elementInfo[i++] = new ElementInfo(elem, true, attributeInfo);
                    elementInfo[i++] = new ElementInfo(elem, false, attributeInfo);
                }

                Elements = elementInfo;
            }
        }

        private bool IsElementXPath(string xpath, out string element)
        {
            Match m = _elementRegex.Match(xpath);
            element = m.Success ? m.Groups["element"].Value : null;
            return m.Success;
        }

        private bool IsAttributeXPath(string xpath, out string attribute)
        {
            Match m = _attributeRegex.Match(xpath);
            attribute = m.Success ? m.Groups["attribute"].Value : null;
            return m.Success;
        }

        private readonly Regex _elementRegex = new Regex("^(.*/)?(?<element>[^/@\\*]+)(\\[[^/]+\\])?$");
        private readonly Regex _attributeRegex = new Regex("^(.*/)?@(?<attribute>[^/@\\*]+)(\\[[^/]+\\])?$");
    }
}
