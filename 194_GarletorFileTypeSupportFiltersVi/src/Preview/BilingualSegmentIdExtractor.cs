/*
 * Builds a segment id from the paragraph unit id and the segment's own id, joined by the literal
 * text DELIMITER, leaving the segment unchanged.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Preview
{
    internal class BilingualSegmentIdExtractor : ISegmentIdExtractor
    {
        private const string IdCombinationFormat = "{0}DELIMITER{1}";

        public string ExtractSegmentId(string paragraphUnitId, ISegment segment)
        {
            return string.Format(IdCombinationFormat, paragraphUnitId, segment.Properties.Id.Id);
        }
    }
}
