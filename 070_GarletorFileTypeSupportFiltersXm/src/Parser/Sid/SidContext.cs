/*
 * Remembers a sid value per node identifier for lookup later in parsing; each value is passed
 * through BackwardEntityMarkersConversion when stored, so lookups return the converted text.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Sid
{
    public class SidContext
    {
        private readonly IDictionary<INodeIdentifier, string> _sidValues;

        private readonly IEntityMarkerConversionService _entityMarkerConversionService;

        public SidContext(IEntityMarkerConversionService entityMarkerConversionService)
        {
            _entityMarkerConversionService = entityMarkerConversionService;
            _sidValues = new Dictionary<INodeIdentifier, string>();
        }

        public void StoreSidValue(INodeIdentifier nodeId, string sidValue)
        {
            // Indexer assignment, so storing again for the same node replaces the earlier value
            // instead of throwing.
            _sidValues[nodeId] = _entityMarkerConversionService.BackwardEntityMarkersConversion(sidValue);
        }

        public bool TryGetSidValue(INodeIdentifier nodeId, out string sidValue)
        {
            return _sidValues.TryGetValue(nodeId, out sidValue);
        }
    }
}
