/*
 * Extends the framework markup visitor with entry points for segment content pairs, out-of-segment
 * content pairs, comments and child sequences, so that one publisher can handle every part of the
 * markup.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Writer
{
    internal interface IMarkupDataEventsPublisher : IMarkupDataVisitor
    {
        void VisitSegmentContentPair(SegmentContentPair segmentContentPair);

        void VisitOutOfSegmentContentPair(OutOfSegmentContentPair outOfSegmentContentPair);

        void VisitComment(IComment comment);

        /// <summary>
        /// Accepts any enumerable of markup data, so a caller can visit a container's children in
        /// sequence.
        /// </summary>
        void VisitChildren(IEnumerable<IAbstractMarkupData> container);
    }
}
