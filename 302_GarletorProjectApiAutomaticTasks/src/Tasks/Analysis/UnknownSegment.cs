/*
 * Collects segments keyed by a string id, each with a score, a frequency and its source segment,
 * and lets callers pull out the source segments that match a predicate. Every member locks one
 * shared object, so calls from several threads are serialised. A dictionary gives lookup by id,
 * and a list kept in step with it gives the insertion order used by Find.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Framework.BilingualApi;


namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
	/// UnknownSegment class with QS
	/// </summary>
	internal class UnknownSegment
    {
        public UnknownSegment(string guid, int score, int frequency, ISegment sourceSegment)
        {
            Id = guid;
            Score = score;
            Frequency = frequency;
            SourceSegment = sourceSegment;
        }
        public int Frequency { get; set; }
        public int Score { get; set; }
        public string Id { get; set; }
        public ISegment SourceSegment { get; set; }
    }

    /// <summary>
    /// List class for UnknownSegment class
    /// </summary>
    internal class UnknownSegmentList
    {
        private readonly object _lockObject;
        /// <summary>
        /// _data and _list always hold the same entries, because each write updates both under the
        /// lock.
        /// </summary>
        private readonly Dictionary<string, UnknownSegment> _data;
        private readonly List<UnknownSegment> _list;

        public UnknownSegmentList()
        {
            _lockObject = new object();
            lock (_lockObject)
            {
                _data = new Dictionary<string, UnknownSegment>();
                _list = new List<UnknownSegment>();
            }
        }

        public UnknownSegment this[string id]
        {
            get
            {
                lock (_lockObject)
                {
                    // An unknown id returns null instead of throwing.
                    return (_data.TryGetValue(id, out UnknownSegment val)) ? val : null;
                }
            }
        }

        public void Add(string guid, int score, int frequency, ISegment sourceSegment)
        {
            lock (_lockObject)
            {
                // Duplicate ids are ignored, so the first score, frequency and source segment are
                // kept.
                if (!_data.ContainsKey(guid))
                {
                    UnknownSegment segment = new UnknownSegment(guid, score, frequency, sourceSegment);
                    _data.Add(guid, segment);
                    _list.Add(segment);
                }
            }
        }


        public void Clear()
        {
            lock (_lockObject)
            {
                _data.Clear();
                _list.Clear();
            }
        }

        public int Count
        {
            get
            {
                lock (_lockObject)
                {
                    // Equals the list's count, because both collections change together.
                    return _data.Count;
                }
            }
        }

        public List<ISegment> Find(System.Predicate<UnknownSegment> predicate)
        {
            lock (_lockObject)
            {
                // The predicate runs inside the lock, in insertion order.
                var result = _list.FindAll(predicate);
                // Matches whose SourceSegment is null are dropped, so the returned list can be
                // shorter than the match count. The list is always a new one.
                return (from UnknownSegment match in result
                        where match.SourceSegment != null
                        select match.SourceSegment).ToList();
            }
        }
    }
}
