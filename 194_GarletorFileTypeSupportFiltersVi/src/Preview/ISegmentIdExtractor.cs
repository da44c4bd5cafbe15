/*
 * Contract that derives a segment id from a paragraph unit id and a segment.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Preview
{
    internal interface ISegmentIdExtractor
    {
        string ExtractSegmentId(string paragraphUnitId, ISegment segment);
    }
}
