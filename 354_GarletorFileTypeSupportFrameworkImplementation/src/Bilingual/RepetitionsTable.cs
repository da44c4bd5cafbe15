using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// The groups of repeated segments, in the order the groups were started; a group that loses its last segment is gone.
    /// </summary>
    public class RepetitionsTable : IRepetitionsTable
    {
        private readonly Dictionary<RepetitionId, List<Pair<ParagraphUnitId, SegmentId>>> _groups = new Dictionary<RepetitionId, List<Pair<ParagraphUnitId, SegmentId>>>();
        private readonly List<RepetitionId> _order = new List<RepetitionId>();

        public IEnumerable<RepetitionId> RepetitionIds => _order.ToList();

        public int Count => _groups.Count;

        /// <summary>
        /// The segments of the group, first occurrence first, or null when there is no such group.
        /// </summary>
        public IList<Pair<ParagraphUnitId, SegmentId>> GetRepetitions(RepetitionId key)
        {
            return _groups.TryGetValue(key, out var group) ? group : null;
        }

        public bool Add(RepetitionId key, Pair<ParagraphUnitId, SegmentId> newRepetition)
        {
            if (!_groups.TryGetValue(key, out var group))
            {
                group = new List<Pair<ParagraphUnitId, SegmentId>>();
                _groups.Add(key, group);
                _order.Add(key);
            }
            if (group.Contains(newRepetition))
            {
                return false;
            }
            group.Add(newRepetition);
            return true;
        }

        public bool Remove(RepetitionId key, Pair<ParagraphUnitId, SegmentId> repetition)
        {
            if (!_groups.TryGetValue(key, out var group) || !group.Remove(repetition))
            {
                return false;
            }
            if (group.Count == 0)
            {
                _groups.Remove(key);
                _order.Remove(key);
            }
            return true;
        }

        public void Clear()
        {
            _groups.Clear();
            _order.Clear();
        }
    }
}
