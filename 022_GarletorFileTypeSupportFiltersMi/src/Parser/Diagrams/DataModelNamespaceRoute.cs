/*
 * Reacts to the opening dataModel tag. It collects the namespace declarations and prefixes on that
 * element through XmlNamespaceService and stores them as a new XmlNamespaceMap in DiagramContext,
 * replacing whatever map the context held.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    internal class DataModelNamespaceRoute : IRoute<Entity>
    {
        private readonly DiagramContext _diagramContext;
        private readonly XmlNamespaceService _xmlNamespaceService;

        public DataModelNamespaceRoute(DiagramContext diagramContext, XmlNamespaceService xmlNamespaceService)
        {
            _diagramContext = diagramContext;
            _xmlNamespaceService = xmlNamespaceService;
        }

        public bool CanHandle(Entity entity)
        {
            // Only start tags carry the declarations to read, since XML end tags have no
            // attributes, so end tags are refused.
            if (!entity.LocalNameIs(DiagramConstants.DataModelTag) || entity.IsEndTag())
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            var namespacesPrefixes = _xmlNamespaceService.ExtractNamespacesAndPrefixes(entity);
            // A fresh map is built at each dataModel start, so one data model's prefixes do not
            // carry over into the next.
            _diagramContext.XmlNamespaceMap = new XmlNamespaceMap(namespacesPrefixes);
        }
    }
}
