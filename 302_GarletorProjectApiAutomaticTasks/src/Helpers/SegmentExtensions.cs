using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.Core.Processing.Processors.PerfectMatch;

namespace Garletor.ProjectApi.AutomaticTasks.Helpers
{
    public static class SegmentExtensions
    {
        //SDLBT-548: For accepted/rejected segments, if the segment only contains revision marks, it will be seen as empty after accepted/rejected is applied. 
        //Examples are: delete segment content & accept/inserted content & reject
        public static bool IsSegmentEmptyAfterAccepted(this ISegment segment)
        {
            // A segment with no items counts as empty whether changes are accepted or rejected.
            if (segment.Count != 0)
            {
                // True only if every item is a deletion marker; plain text, an insertion or a
                // marker without properties leaves content.
                return segment.All((IAbstractMarkupData item) => item is IRevisionMarker { Properties: { RevisionType: RevisionType.Delete } });
            }
            return true;
        }

        public static bool IsSegmentEmptyAfterRejected(this ISegment segment)
        {
            if (segment.Count != 0)
            {
                // Mirror of the accepted case: only insertion markers vanish when changes are
                // rejected.
                return segment.All((IAbstractMarkupData item) => item is IRevisionMarker { Properties: { RevisionType: RevisionType.Insert } });
            }
            return true;
        }
    }
}
