/*
 * Rewrites the XPath selectors of translate and within-text parser rules when the default
 * namespace's prefix differs between the former and current namespace settings. It compares the
 * two default prefixes, returns false and changes nothing when they match, and otherwise adds,
 * strips or swaps the prefix through XpathUpdatingService. The rules are changed in place, and
 * true is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Settings
{
    public class ParserRulesImportService
    {
        public bool MoveParserRulesIntoDefaultNamespace(XmlNamespaceSettings currentNsSettings,
            XmlNamespaceSettings formerNsSettings,
            XmlParserSettings parserRules)
        {
            var currentDefaultNs = currentNsSettings.Namespaces.FirstOrDefault(ns => ns.IsDefaultNamespace);
            var formerDefaultNs = formerNsSettings.Namespaces.FirstOrDefault(ns => ns.IsDefaultNamespace);

            var xpathUpdater = new XpathUpdatingService();

            // If both default namespaces are missing, null equals null and nothing changes, so
            // each later branch has at least one default namespace.
            if (formerDefaultNs?.Prefix == currentDefaultNs?.Prefix)
            {
                return false;
            }

            if (formerDefaultNs == null)
            {
                // Here the current default namespace is always present, because a null former
                // prefix only differs from a non-null current one.
                Update(parserRules.TranslateRules, xpath => xpathUpdater.AppendPrefix(xpath, currentDefaultNs.Prefix));
                Update(parserRules.WithinTextRules, xpath => xpathUpdater.AppendPrefix(xpath, currentDefaultNs.Prefix));
                return true;
            }

            // Reached only when a former default exists, so its prefix is removed from every
            // selector.
            if (currentDefaultNs == null)
            {
                Update(parserRules.TranslateRules, xpath => xpathUpdater.RemovePrefix(xpath, formerDefaultNs.Prefix));
                Update(parserRules.WithinTextRules, xpath => xpathUpdater.RemovePrefix(xpath, formerDefaultNs.Prefix));
                return true;
            }

            // Both defaults exist with different prefixes, for example "a" to "b", so one prefix
            // is replaced by the other.
            Update(parserRules.TranslateRules,
                xpath => xpathUpdater.ReplacePrefix(xpath, formerDefaultNs.Prefix, currentDefaultNs.Prefix));
            Update(parserRules.WithinTextRules,
                xpath => xpathUpdater.ReplacePrefix(xpath, formerDefaultNs.Prefix, currentDefaultNs.Prefix));
            return true;
        }

        private void Update(IEnumerable<XmlParserRule> parserRules, Func<string, string> updateFunction)
        {
            foreach (var parserRule in parserRules)
            {
                // Assigning back mutates each rule object, so the caller's parserRules sees the
                // updated selectors.
                parserRule.XPathSelector = updateFunction.Invoke(parserRule.XPathSelector);
            }
        }
    }
}
