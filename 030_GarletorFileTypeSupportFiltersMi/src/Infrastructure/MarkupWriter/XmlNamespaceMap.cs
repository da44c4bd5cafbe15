/*
 * XmlNamespaceMap maps namespace URIs, as keys, to their prefixes. It looks up the namespace in
 * use for spreadsheet, comment, drawing, chart and presentation markup by finding the first map
 * key that appears in a list of accepted URIs. It also resolves prefixes, returning an empty
 * string for unmapped namespaces.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter
{
    internal partial class XmlNamespaceMap
    {
        private readonly IDictionary<string, string> _namespacePrefixMap;

        public XmlNamespaceMap(IDictionary<string, string> namespacePrefixMapping)
        {
            // The dictionary is stored as given, so AddMapping also changes the caller's
            // dictionary.
            _namespacePrefixMap = namespacePrefixMapping;
        }

        public XmlNamespaceMap() : this(new Dictionary<string, string>())
        {
        }

        public string GetSpreadsheetMLNamespace()
        {
            string spreadsheetNamespace = GetExistingNamespace(OfficeOpenXmlSchemas.SpreadsheetMLNamespaces);

            // Used when no accepted SpreadsheetML namespace is in the map, so callers always get a
            // non-empty URI.
            if(string.IsNullOrEmpty(spreadsheetNamespace))
            {
                //No spreadsheetml namespaces are defined so we just assume we should be using this one
                //This would happen if someone for example manually creates a file which was supposed to be used by the filter.
                spreadsheetNamespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            }

            return spreadsheetNamespace;
        }

        public string GetSpreadsheetThreadedCommentsNamespace()
        {
            string threadedCommentsNamespace = GetExistingNamespace(OfficeOpenXmlSchemas.ThreadedCommentsNamespaces);

            if(string.IsNullOrEmpty(threadedCommentsNamespace))
            {
                threadedCommentsNamespace = "http://schemas.microsoft.com/office/spreadsheetml/2018/threadedcomments";
            }

            return threadedCommentsNamespace;
        }

        public List<string> GetSpreadsheetCommentsNamespaceList()
        {
            return GetExistingNamespaces(OfficeOpenXmlSchemas.CommentsNamespaces);
        }

        public List<string> GetSpreadsheetThreadedCommentsNamespaceList()
        {
            return GetExistingNamespaces(OfficeOpenXmlSchemas.ThreadedCommentsNamespaces);
        }

        /// <summary>
        /// Unlike the spreadsheet lookups, this and the chart and presentation lookups have no
        /// fallback; they return an empty string when no accepted namespace is mapped.
        /// </summary>
        public string GetDrawingMLNamespace()
        {
            return GetExistingNamespace(OfficeOpenXmlSchemas.DrawingMLNamespaces);
        }

        public string GetDrawingMLChartNamespace()
        {
            return GetExistingNamespace(OfficeOpenXmlSchemas.DrawingMLChartNamespaces);
        }

        public string GetPresentationMLNamespace()
        {
            return GetExistingNamespace(OfficeOpenXmlSchemas.PresentationMLNamespaces);
        }

        private string GetExistingNamespace(IEnumerable<string> acceptedNamespaces)
        {
            // The match follows the dictionary's enumeration order, not the order of
            // acceptedNamespaces. When nothing matches, the default pair's null key becomes an
            // empty string.
            return _namespacePrefixMap.FirstOrDefault(kvp => acceptedNamespaces.Contains(kvp.Key)).Key ?? string.Empty;
        }

        public string GetPrefixForSpreadsheetMLNamespace()
        {
            return GetPrefixForNamespace(GetSpreadsheetMLNamespace());
        }

        public string GetPrefixForNamespace(string xmlNamespace)
        {
            string prefix;
            if(!_namespacePrefixMap.TryGetValue(xmlNamespace, out prefix))
            {
                prefix = string.Empty;
            }

            return prefix;
        }

        public string GetPrefixForDrawingMLNamespace()
        {
            return GetPrefixForNamespace(GetDrawingMLNamespace());
        }

        /// <summary>
        /// An unmapped namespace resolves to an empty prefix, so an empty prefix matches as soon as
        /// any listed namespace is missing from the map.
        /// </summary>
        public bool IsPrefixForAnyOfNamespaces(string prefix, IEnumerable<string> xmlNamespaces)
        {
            return xmlNamespaces.Any(n => GetPrefixForNamespace(n) == prefix);
        }

        /// <summary>
        /// With the default Dictionary, adding a namespace that is already mapped throws an
        /// ArgumentException rather than replacing its prefix.
        /// </summary>
        public void AddMapping(string xmlNamespace, string prefix)
        {
            _namespacePrefixMap.Add(xmlNamespace, prefix);
        }
    }
}
