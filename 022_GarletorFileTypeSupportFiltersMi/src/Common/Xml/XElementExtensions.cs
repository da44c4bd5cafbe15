/*
 * Looks up XML attributes and descendants across a list of candidate namespaces. The namespaces
 * are tried in order, and the first one that yields a result wins.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Xml
{
    internal static class XElementExtensions
    {
        /// <summary>
        /// Returns the attribute from the first namespace that has it. Returns null when none match
        /// or the namespace list is empty.
        /// </summary>
        public static XAttribute Attribute(this XElement xElement, string name, IEnumerable<string> namespaces)
        {
            foreach (var ns in namespaces)
            {
                var xName = XName.Get(name, ns);
                var xAttribute = xElement.Attribute(xName);
                if (xAttribute != null) return xAttribute;
            }

            return null;
        }

        /// <summary>
        /// Applies the namespace fallback using the namespaces listed in
        /// OfficeOpenXmlSchemas.SpreadsheetMLNamespaces.
        /// </summary>
        public static IEnumerable<XElement> SpreadsheetMLDescendants(this XElement xElement, string name)
        {
            return xElement.Descendants(name, OfficeOpenXmlSchemas.SpreadsheetMLNamespaces);
        }

        /// <summary>
        /// Returns the descendants from the first namespace that has any, ignoring matches in later
        /// namespaces. Any() runs the search once, and the caller's enumeration runs it again.
        /// </summary>
        private static IEnumerable<XElement> Descendants(this XElement xElement, string name, IEnumerable<string> namespaces)
        {
            foreach (var ns in namespaces)
            {
                var xName = XName.Get(name, ns);
                var xElementDescendents = xElement.Descendants(xName);
                if (xElementDescendents.Any())
                    return xElementDescendents;
            }

            return Enumerable.Empty<XElement>();
        }
    }
}
