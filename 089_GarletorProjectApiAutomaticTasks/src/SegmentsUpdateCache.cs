/*
 * Caches segments under a composite "paragraphId:segmentId" key so they can be fetched or removed
 * later by the pair of ids. Lookups for unknown keys return null rather than throwing.
 */
namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
    using System.Collections.Generic;
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    public class SegmentsUpdateCache
    {
        private Dictionary<string, ISegment> _data = new Dictionary<string, ISegment>();

        /// <summary>
        /// For example, paragraph "p1" and segment "3" give the key "p1:3". Every overload that
        /// takes the two ids builds its key here, so the keys match.
        /// </summary>
        public static string CreateId(string paragraphId, string segmentId)
        {
            return paragraphId + ":" + segmentId;
        }

        public void Add(string id, ISegment segment)
        {
            // Throws if the same key is added twice.
            _data.Add(id, segment);
        }
        public void Add(string paragraphId, string segmentId, ISegment segment)
        {
            Add(CreateId(paragraphId, segmentId), segment);
        }

        public ISegment GetSegment(string id)
        {
            if (_data.ContainsKey(id))
            {
                return _data[id];
            }
            return null;
        }
        public ISegment GetSegment(string paragraphId, string segmentId)
        {
            return GetSegment(CreateId(paragraphId, segmentId));
        }

        public void Remove(string paragraphId, string segmentId)
        {
            _data.Remove(CreateId(paragraphId, segmentId));
        }

        public bool IsEmpty
        {
            get { return _data.Count == 0; }
        }
        public void Clear()
        {
            _data.Clear();
        }
    }
}
