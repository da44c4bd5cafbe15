using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    /// <summary>
    /// Keeps the target halves of the segment pairs made from the source until the target claims
    /// them: those with generated ids in order, those with the ids of their segment markers by id.
    /// </summary>
    internal class SegmentCache
    {
        private readonly Queue<ISegment> _segmentsWithGeneratedIds = new Queue<ISegment>();
        private readonly Dictionary<SegmentMarkerId, ISegment> _segmentsWithXliffIds = new Dictionary<SegmentMarkerId, ISegment>();

        /// <summary>
        /// A null marker id means the segment got a generated id.
        /// </summary>
        public void Add(SegmentMarkerId segmentMarkerId, ISegment segment)
        {
            if (segmentMarkerId == null)
            {
                _segmentsWithGeneratedIds.Enqueue(segment);
            }
            else
            {
                _segmentsWithXliffIds[segmentMarkerId] = segment;
            }
        }

        /// <summary>
        /// Takes the segment out of the cache: the next one with a generated id for a null marker id,
        /// else the one with that id; null when there is none.
        /// </summary>
        public ISegment Get(SegmentMarkerId segmentMarkerId)
        {
            if (segmentMarkerId == null)
            {
                return _segmentsWithGeneratedIds.Count > 0 ? _segmentsWithGeneratedIds.Dequeue() : null;
            }

            if (!_segmentsWithXliffIds.TryGetValue(segmentMarkerId, out var segment))
            {
                return null;
            }

            _segmentsWithXliffIds.Remove(segmentMarkerId);
            return segment;
        }

        public bool HasSegmentsWithGeneratedIds()
        {
            return _segmentsWithGeneratedIds.Count > 0;
        }

        public bool HasSegmentsWithXliffIds()
        {
            return _segmentsWithXliffIds.Count > 0;
        }

        public Queue<ISegment> GetSegmentsWithGeneratedIds()
        {
            return _segmentsWithGeneratedIds;
        }

        public Dictionary<SegmentMarkerId, ISegment> GetSegmentsWithXliffId()
        {
            return _segmentsWithXliffIds;
        }

        public void ClearSegmentsWithGeneratedIds()
        {
            _segmentsWithGeneratedIds.Clear();
        }

        public void ClearSegmentsWithXliffIds()
        {
            _segmentsWithXliffIds.Clear();
        }
    }
}
