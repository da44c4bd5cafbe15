using System;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules
{
    /// <summary>
    /// Tests which type of results the rule will return based by analysing the contents of the rule client.
    /// </summary>
    public class RuleResultTypeTester
    {
        /// <summary>
        /// Indicates whether the xml path (XPath selector) looks for attributes.
        /// </summary>
        /// <param name="xPathSelector">The xml path that selects the xml node rule</param>
        /// <returns>true if this rule will return attributes; otherwise false indicates that it will return elements</returns>
        public bool XPathSelectorResolvesAnAttribute(string xPathSelector)
        {
            // Only the text before each '[' is checked, so "item[@id='1']" resolves elements while
            // "item[1]/@name" resolves an attribute. An empty selector skips the loop body and
            // returns false.
            do
            {
                // Checks to see if each xml path in the XPath stack looks for attributes 
                int openIndex = xPathSelector.IndexOf("[", StringComparison.InvariantCulture);
                if (openIndex == -1)
                {
                    // No More selectors - simple check at end of string now
                    return HasAttributeMarker(xPathSelector);
                }
                else
                {
                    // Predicate contents are ignored, so an '@' inside brackets never marks the
                    // selector as resolving attributes.
                    string location = xPathSelector.Substring(0, openIndex);
                    bool hasAttributeMarker = HasAttributeMarker(location);
                    if (hasAttributeMarker)
                    {
                        return true;

                    }
                    else
                    {
                        // This finds the first ']', so a nested predicate such as "a[b[1]]" leaves
                        // "]" as the next remainder.
                        int endIndex = xPathSelector.IndexOf("]", StringComparison.InvariantCulture);
                        if (endIndex == -1)
                        {
                            // Unterminated selector - nothing left to step onto
                            return false;
                        }
                        // Step onto next selector (after first ']'). 
                        xPathSelector = xPathSelector.Substring(endIndex + 1, xPathSelector.Length - endIndex - 1);
                    }
                }
            } while (xPathSelector.Length > 0);
            // Reached when the selector ends right after a ']', for example "item[1]", so the
            // result is elements.
            return false;
        }

        private static bool HasAttributeMarker(string xPathSelector)
        {
            // Both the abbreviated '@' and the full "attribute::" axis count as attribute markers.
            return xPathSelector.Contains("@") || xPathSelector.Contains("attribute::");
        }

    }
}
