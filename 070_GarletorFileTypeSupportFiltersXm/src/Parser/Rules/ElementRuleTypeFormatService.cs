/*
 * Converts an element name, an attribute name or both into an XPath selector that matches by
 * local-name(), so namespace prefixes do not affect matching, and recovers the names from such a
 * selector. GetElementTypeFormat picks one of three selector shapes by which names are present,
 * and GetComponents reads back the quoted names and uses their count and an '@' to decide which is
 * which.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules
{
    public static class ElementRuleTypeFormatService
    {
        private const string XPathForElementName = @"//*[local-name()='{0}']";

        private const string XPathForAttributeName = @"//@*[local-name()='{0}']";

        private const string XPathForElementAndAttributeName = @"//*[local-name()='{0}']/@*[local-name()='{1}']";

        private const string GroupName = "name";

        /// <summary>
        /// Lazy capture of each single-quoted run, so the '{0}' and '{1}' values in the templates
        /// come back as separate matches rather than one span from the first quote to the last.
        /// </summary>
        private const string ElementAndAttributeNamePattern = @"'(?<name>.+?)'";

        private const string AttributeDelimiter = @"@";

        public static string GetElementTypeFormat(string elementName, string attributeName)
        {
            // Both names empty yields an empty selector, and GetComponents on that string finds no
            // quotes and returns two empty names.
            if (string.IsNullOrEmpty(elementName) && string.IsNullOrEmpty(attributeName))
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(elementName))
            {
                return string.Format(XPathForAttributeName, attributeName);
            }
            if (string.IsNullOrEmpty(attributeName))
            {
                return string.Format(XPathForElementName, elementName);
            }
            return string.Format(XPathForElementAndAttributeName, elementName, attributeName);
        }

        public static void GetComponents(string xPathSelector, out string elementName, out string attributeName)
        {
            Regex regex = new Regex(ElementAndAttributeNamePattern);
            var matches = regex.Matches(xPathSelector);

            var components = new List<string>();
            foreach (Match match in matches)
            {
                if (match.Success)
                {
                    components.Add(match.Groups[GroupName].Value);
                }
            }
            if (components.Any())
            {
                if (components.Count == 2)
                {
                    elementName = components[0];
                    attributeName = components[1];
                }
                else
                {
                    if (xPathSelector.Contains(AttributeDelimiter))
                    {
                        elementName = string.Empty;
                        attributeName = components[0];
                    }
                    else
                    {
                        elementName = components[0];
                        attributeName = string.Empty;
                    }
                }
            }
            else
            {
                elementName = string.Empty;
                attributeName = string.Empty;
            }
        }
    }
}
