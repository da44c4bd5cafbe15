/*
 * Picks up the XML namespaces declared on a table start tag and installs them on the shared markup
 * writer. Handle only replaces the writer's namespace map. It does not write the tag or set
 * IsEntityHandled, so the fallback route still writes the start tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    internal class TableNamespacesRoute : IRoute<Entity>
    {
        private readonly TableWriterContext _tableWriterContext;
        private readonly XmlNamespaceService _xmlNamespaceService;

        public TableNamespacesRoute(TableWriterContext tableWriterContext, XmlNamespaceService xmlNamespaceService)
        {
            _tableWriterContext = tableWriterContext;
            _xmlNamespaceService = xmlNamespaceService;
        }


        public bool CanHandle(Entity entity)
        {
            // Only table start tags qualify, so end tags and other elements leave the namespace
            // map as it is.
            if (!entity.LocalNameIs("table") || !entity.IsStartTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var pxmlNamespaces = _xmlNamespaceService.ExtractNamespacesAndPrefixes(entity);

            // A new map replaces the previous one outright rather than being merged with it.
            _tableWriterContext.MarkupWriter.XmlNamespaceMap = new XmlNamespaceMap(pxmlNamespaces);
        }
    }
}
