/*
 * Turns diagram connection elements into DiagramConnection objects and adds them to the shared
 * DiagramConnectionListParserContext. Elements that lack any of the five required attributes are
 * skipped without error. The rest are copied attribute by attribute, and the two order values are
 * parsed as integers.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML
{
    internal class DiagramConnectionConsumer 
    {
        private readonly DiagramConnectionListParserContext _diagramConnectionListParserContext;
        /// <summary>
        /// All of these attributes must be present before a connection is built. The type and
        /// sibTransId attributes are optional but are read anyway.
        /// </summary>
        private readonly List<string> _requiredAttributes = new List<string> {"modelId", "srcId", "destId", "srcOrd", "destOrd"};

        public DiagramConnectionConsumer(DiagramConnectionListParserContext diagramConnectionListParserContext)
        {
            _diagramConnectionListParserContext = diagramConnectionListParserContext;
        }

        public virtual void Consume(Entity entity)
        {
            // HasAttribute is checked for each required name, and one missing name is enough to
            // drop the element.
            if (!_requiredAttributes.All(entity.HasAttribute))
                return;

            AddDiagramConnectionToContext(entity);
        }

        private void AddDiagramConnectionToContext(Entity entity)
        {
            var diagramConnection = CreateDiagramConnection(entity);

            _diagramConnectionListParserContext.AddDiagramConnection(diagramConnection);
        }

        private static DiagramConnection CreateDiagramConnection(Entity entity)
        {
            var id = entity.GetAttributeByName("modelId").Value;
            var diagramConnection = new DiagramConnection(id)
            {
                SourceId = entity.GetAttributeValue("srcId"),
                DestinationId = entity.GetAttributeValue("destId"),
                Type = entity.GetAttributeValue("type"),
                SiblingTransitionId = entity.GetAttributeValue("sibTransId")
            };

            // An order value is set only when it parses as an integer: srcOrd="2" sets SourceOrder
            // to 2, while a non-numeric srcOrd leaves SourceOrder untouched. The same intValue is
            // reused for destOrd.
            int intValue;
            string attributeValue = entity.GetAttributeValue("srcOrd");
            if (int.TryParse(attributeValue, out intValue))
                diagramConnection.SourceOrder = intValue;

            attributeValue = entity.GetAttributeValue("destOrd");
            if (int.TryParse(attributeValue, out intValue))
                diagramConnection.DestinationOrder = intValue;

            return diagramConnection;
        }
    }
}
