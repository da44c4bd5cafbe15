/*
 * Reacts to the start tag of an element whose local name is wsDr. It gathers the namespace
 * declarations and prefixes on that tag and installs them as a new namespace map on the shared
 * drawing markup writer, so later writes through that writer see those prefixes.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    internal class DrawingNamespacesRoute : IRoute<Entity>
    {
        private readonly DrawingWriterContext _drawingWriterContext;
        private readonly XmlNamespaceService _xmlNamespaceService;

        public DrawingNamespacesRoute(DrawingWriterContext drawingWriterContext, XmlNamespaceService xmlNamespaceService)
        {
            _drawingWriterContext = drawingWriterContext;
            _xmlNamespaceService = xmlNamespaceService;
        }

        public bool CanHandle(Entity entity)
        {
            // Both tests matter: a wsDr end tag, or a start tag with any other local name, is
            // refused.
            if (!entity.LocalNameIs("wsDr") || !entity.IsStartTag())
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // Handle writes nothing itself and leaves the dispatch context's handled flag
            // untouched.
            IDictionary<string, string> namespacesAndPrefixes = _xmlNamespaceService.ExtractNamespacesAndPrefixes(entity);
            var xmlNamespaceMap = new XmlNamespaceMap(namespacesAndPrefixes);
            // Setting the property replaces any map the writer held before rather than merging
            // with it.
            _drawingWriterContext.MarkupWriter.XmlNamespaceMap = xmlNamespaceMap;
        }
    }
}
