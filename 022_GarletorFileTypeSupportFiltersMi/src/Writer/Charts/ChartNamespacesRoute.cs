/*
 * Captures the namespace declarations of a chart's chartSpace start tag and installs them as the
 * namespace map of the drawing markup writer. Only the start tag matches, so the map is set once
 * for each chartSpace element met.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Charts
{
    internal class ChartNamespacesRoute : IRoute<Entity>
    {
        private readonly DrawingWriterContext _drawingWriterContext;
        private readonly XmlNamespaceService _xmlNamespaceService;

        public ChartNamespacesRoute(DrawingWriterContext drawingWriterContext, XmlNamespaceService xmlNamespaceService)
        {
            _drawingWriterContext = drawingWriterContext;
            _xmlNamespaceService = xmlNamespaceService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("chartSpace") || !entity.IsStartTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The map is replaced rather than merged, so prefixes from an earlier chart do not
            // carry over. The entity is not marked handled, which leaves the start tag itself to
            // other routes.
            var extractNamespacesAndPrefixes = _xmlNamespaceService.ExtractNamespacesAndPrefixes(entity);
            _drawingWriterContext.MarkupWriter.XmlNamespaceMap = new XmlNamespaceMap(extractNamespacesAndPrefixes);
        }
    }
}
