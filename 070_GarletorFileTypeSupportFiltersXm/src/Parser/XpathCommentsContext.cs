/*
 * Keeps the comment strings attached to each node identifier for lookup later in parsing, storing
 * them already converted: each comment goes through BackwardEntityMarkersConversion and then HTML
 * entity decoding.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
    public class XpathCommentsContext
    {
        private readonly IDictionary<INodeIdentifier, List<string>> _comments;

        private readonly IEntityMarkerConversionService _entityMarkerConversionService;

        public XpathCommentsContext(IEntityMarkerConversionService entityMarkerConversionService)
        {
            _entityMarkerConversionService = entityMarkerConversionService;
            _comments = new Dictionary<INodeIdentifier, List<string>>();
        }

        public void StoreComments(INodeIdentifier nodeId, List<string> comments)
        {
            // Marker conversion runs first and its output is then HTML-decoded, e.g. &amp; becomes
            // &; storing again for the same node replaces its whole list.
            _comments[nodeId] = comments
                .Select(c => WebUtility.HtmlDecode(_entityMarkerConversionService.BackwardEntityMarkersConversion(c)))
                .ToList();
        }

        public bool TryGetComments(INodeIdentifier nodeId, out List<string> comments)
        {
            return _comments.TryGetValue(nodeId, out comments);
        }
    }
}
