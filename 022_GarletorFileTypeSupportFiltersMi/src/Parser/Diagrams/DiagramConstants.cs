/*
 * Holds the local tag names, metadata keys and namespace URIs that the diagram parsing and output
 * code match against.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    internal static class DiagramConstants
    {
        public const string DiagramReferenceTag = "relIds";
        public const string DataModelTag = "dataModel";
        public const string DiagramPointTag = "pt";
        public const string TextBodyTag = "t";
        public const string DataModelExtensionTag = "dataModelExt";
        public const string DiagramDrawingTag = "drawing";
        public const string DiagramShapeTag = "sp";

        /// <summary>
        /// Metadata keys under which entity positions are stored on paragraph units;
        /// DiagramPointAltTextParagraphUnitOutputService writes the first of these.
        /// </summary>
        public const string DiagramPointNonVisualPropertiesEntityPositionMetaKey = "dgmptcNvPrPosition";
        public const string DiagramPointHyperlinkEntityPositionMetaKey = "dgmpthlinkClickPosition";

        private const string DiagramXmlNamespace = @"http://schemas.openxmlformats.org/drawingml/2006/diagram";
        private const string DiagramXmlNamespaceStrict = @"http://purl.oclc.org/ooxml/drawingml/diagram";

        /// <summary>
        /// Both the transitional and the strict OOXML diagram namespaces are listed, so either
        /// flavour of document matches.
        /// </summary>
        public static readonly IReadOnlyCollection<string> DiagramXmlNamespaces = new[] { DiagramXmlNamespace, DiagramXmlNamespaceStrict };
    }
}
