using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    /// <summary>
    /// The namespaces of the Office Open XML vocabularies, each in its transitional and its strict
    /// form.
    /// </summary>
    internal static class OfficeOpenXmlSchemas
    {
        public static readonly IReadOnlyCollection<string> SpreadsheetMLNamespaces = new[]
        {
            "http://schemas.openxmlformats.org/spreadsheetml/2006/main",
            "http://purl.oclc.org/ooxml/spreadsheetml/main"
        };

        public static readonly IReadOnlyCollection<string> CommentsNamespaces = SpreadsheetMLNamespaces;

        public static readonly IReadOnlyCollection<string> ThreadedCommentsNamespaces = new[]
        {
            "http://schemas.microsoft.com/office/spreadsheetml/2018/threadedcomments"
        };

        public static readonly IReadOnlyCollection<string> DrawingMLNamespaces = new[]
        {
            "http://schemas.openxmlformats.org/drawingml/2006/main",
            "http://purl.oclc.org/ooxml/drawingml/main"
        };

        public static readonly IReadOnlyCollection<string> DrawingMLChartNamespaces = new[]
        {
            "http://schemas.openxmlformats.org/drawingml/2006/chart",
            "http://purl.oclc.org/ooxml/drawingml/chart"
        };

        public static readonly IReadOnlyCollection<string> PresentationMLNamespaces = new[]
        {
            "http://schemas.openxmlformats.org/presentationml/2006/main",
            "http://purl.oclc.org/ooxml/presentationml/main"
        };

        /// <summary>
        /// The types of the package relationship to its main part (the office document), in the
        /// transitional and the strict form.
        /// </summary>
        public static readonly IReadOnlyCollection<string> OfficeDocumentRelationshipNamespaces = new[]
        {
            "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument",
            "http://purl.oclc.org/ooxml/officeDocument/relationships/officeDocument"
        };
    }
}
