/*
 * Reads a document type declaration's internal subset, converts entity markers back and filters
 * it, then parses it into DTD nodes. Each entity declaration among them is registered in the
 * shared entity context. Other kinds of DTD node are ignored.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Common.DtdSettingsImporter;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities.Helpers;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
    public class DocTypeConsumer : Consumer<XmlNodeMessage<DocumentTypeNode>>
    {
        private readonly EntityContext _entityContext;
        private readonly DtdParser _dtdParser;
        private readonly IEntityMarkerConversionService _entityMarkerConversionService;

        public DocTypeConsumer(EntityContext entityContext, DtdParser dtdParser, IEntityMarkerConversionService entityMarkerConversionService)
        {
            _entityContext = entityContext;
            _dtdParser = dtdParser;
            _entityMarkerConversionService = entityMarkerConversionService;
        }

        protected override void Consume(XmlNodeMessage<DocumentTypeNode> message)
        {
            // The subset is converted and filtered before parsing, so the DTD parser only sees the
            // filtered text.
            var docTypeContent = EntitiesFilterHelper.FilterDtdContent(GetDeclarationContent(message));
            var dtdNodes = _dtdParser.Parse(docTypeContent);
            ExtractEntityMappings(dtdNodes);
        }

        private string GetDeclarationContent(XmlNodeMessage<DocumentTypeNode> message)
        {
            return _entityMarkerConversionService.BackwardEntityMarkersConversion(message.XmlNode.Subset);
        }

        private void ExtractEntityMappings(System.Collections.Generic.List<DtdNode> dtdNodes)
        {
            // When no node is an entity, the method returns before looping.
            if (dtdNodes.All(dtdNode => dtdNode.Type != DtdNodeType.Entity))
            {
                return;
            }

            foreach (var dtdNode in dtdNodes)
            {
                if (dtdNode.Type == DtdNodeType.Entity)
                {
                    // The entity is registered under the node's name with the first entry of its
                    // attributes as the value, so each entity node needs at least one attribute
                    // for this index to succeed.
                    _entityContext.AddDtdEntity(dtdNode.Name, dtdNode.Attributes[0]);
                }
            }
        }
    }
}
