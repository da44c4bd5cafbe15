/*
 * Fills the QuickTags settings page with the XML element and attribute names it offers, and
 * rebuilds them on every activation. Import metadata from the filter definition is tried first.
 * Only when that metadata has no elements are names taken from the parser's within-text and
 * translate rules. Rule selectors are XPath strings, and two regular expressions pull out the last
 * step when it names a plain element or an attribute. The result reaches the base page through the
 * Elements assignment.
 */
using System.Collections.Generic;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.AdministrationApi;
using Garletor.FileTypeSupport.Framework.AdministrationUI.QuickTagsUI;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    internal class XmlQuickTagsSettingsPage : QuickTagsSettingsPage
    {
        public XmlQuickTagsSettingsPage()
        {
            AllowEdit = true;
        }

        public override void OnActivate()
        {
            base.OnActivate();

            // Runs after the base activation, so the list is rebuilt from the current
            // FilterDefinitionAdministrator each time the page is shown.
            LoadElements();
        }

        private void LoadElementsFromRules()
        {
            // A fresh settings object is pointed at this page's administrator before its rules are
            // read.
            XmlParserSettings parserSettings = new XmlParserSettings();
            parserSettings.FilterDefinitionAdministrator = FilterDefinitionAdministrator;

            // These dictionaries are used only as sets of names: the values stay empty, and the
            // ContainsKey checks stop a name that appears in several rules from being added twice.
            Dictionary<string, string> elements = new Dictionary<string, string>();
            Dictionary<string, string> attributes = new Dictionary<string, string>();

            //Extract elements and attributes from parser within-text rules.
            string element;
            foreach (XmlParserWithinTextRule withinTextRule in parserSettings.ParserRules.WithinTextRules)
            {
                // Elements come only from rules whose WithinText is exactly "yes", while
                // attributes are taken from every within-text rule whatever its value.
                if (withinTextRule.WithinText == "yes" && IsElementXPath(withinTextRule.XPathSelector, out element) && elements.ContainsKey(element) == false)
                    elements.Add(element, string.Empty);
                
                string attribute;
                if (IsAttributeXPath(withinTextRule.XPathSelector, out attribute) && attributes.ContainsKey(attribute) == false)
                    attributes.Add(attribute, string.Empty);
            }

            //Extract attributes from parser translate rules.
            string attribute2;
            foreach (XmlParserTranslateRule translateRule in parserSettings.ParserRules.TranslateRules)
                if (IsAttributeXPath(translateRule.XPathSelector, out attribute2) && attributes.ContainsKey(attribute2) == false)
                    attributes.Add(attribute2, string.Empty);

            //Load the QuickTag element-info.
            IAttributeInfo[] attributeInfo = new IAttributeInfo[attributes.Keys.Count];
            {
                int i = 0;
                foreach (string attrib in attributes.Keys)
                    attributeInfo[i++] = new AttributeInfo(attrib);
            }

            {
                // Each element gets two entries, one built with true and one with false, and all
                // of them share the same attribute array; three elements give six entries.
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

        private bool LoadElementsFromMetadata()
        {
            object o = ((ISpringFrameworkFile)FilterDefinitionAdministrator).GetObject("XmlImportMetadata");
            XmlImportMetadata metadata = new XmlImportMetadata();
            metadata.Clear();
            metadata.FilterDefinitionAdministrator = FilterDefinitionAdministrator;

            // When the metadata has no elements this returns false, which makes LoadElements fall
            // back to the parser rules.
            if (metadata.Elements.Count == 0)
                return false;

            int i = 0;
            IElementInfo[] elements = new IElementInfo[metadata.Elements.Count];
            foreach (ElementData e in metadata.Elements)
            {
                // The placeholder flag is a string, and only the exact text "true" counts; "True"
                // or null gives false.
                elements[i++] = new ElementInfo(e.Name, e.IsInlinePlaceholder == "true");
                
                if (e.Attributes.Count > 0)
                {
                    int j = 0;
                    IAttributeInfo[] attributes = new IAttributeInfo[e.Attributes.Count];
                    foreach (AttributeData a in e.Attributes)
                        attributes[j++] = new AttributeInfo(a.Name);
                }
            }
            Elements = elements;
            
            return true;
        }

        private void LoadElements()
        {
            if (LoadElementsFromMetadata() == false)
                LoadElementsFromRules();
        }

        private bool IsElementXPath(string xpath, out string element)
        {
            Match m = _elementRegex.Match(xpath);
            if (m.Success)
            {
                element = m.Groups["element"].Value;
                return true;
            }
            else
            {
                element = null;
                return false;
            }
        }

        private bool IsAttributeXPath(string xpath, out string attribute)
        {
            Match m = _attributeRegex.Match(xpath);
            if (m.Success)
            {
                attribute = m.Groups["attribute"].Value;
                return true;
            }
            else
            {
                attribute = null;
                return false;
            }
        }

        private Regex _elementRegex = new Regex("^(.*/)?(?<element>[^/@\\*]+)(\\[[^/]+\\])?$");
        private Regex _attributeRegex = new Regex("^(.*/)?@(?<attribute>[^/@\\*]+)(\\[[^/]+\\])?$");
    }
}
