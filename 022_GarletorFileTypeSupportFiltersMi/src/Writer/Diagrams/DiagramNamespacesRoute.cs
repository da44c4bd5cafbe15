/*
 * Captures the XML namespace declarations of a diagram data model. On the opening dataModel tag it
 * extracts namespace-to-prefix pairs from the entity and installs them as a new namespace map on
 * the drawing context's markup writer.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Diagrams
{
    internal class DiagramNamespacesRoute : IRoute<Entity>
    {
        private readonly DrawingWriterContext _drawingWriterContext;
        private readonly XmlNamespaceService _xmlNamespaceService;

        public DiagramNamespacesRoute(DrawingWriterContext drawingWriterContext, XmlNamespaceService xmlNamespaceService)
        {
            _drawingWriterContext = drawingWriterContext;
            _xmlNamespaceService = xmlNamespaceService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("dataModel") || !entity.IsStartTag())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The map is replaced, not merged, so each dataModel start tag discards the previous map.
        /// The route holds no dispatch context and does not mark the entity handled.
        /// </summary>
        public void Handle(Entity entity)
        {
            IDictionary<string, string> namespacesPrefixes = _xmlNamespaceService.ExtractNamespacesAndPrefixes(entity);
            _drawingWriterContext.MarkupWriter.XmlNamespaceMap = new XmlNamespaceMap(namespacesPrefixes);
        }
    }
}
