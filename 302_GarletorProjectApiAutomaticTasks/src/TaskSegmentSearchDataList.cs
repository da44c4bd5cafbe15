using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework.NativeApi;

using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.AutomaticTasks
{
	/// <summary>
	/// TaskSegmentSearchDataList
	/// </summary>
	internal class TaskSegmentSearchDataList : IEnumerable<TaskSegmentSearchData>, ITaskSegmentSearchDataList
	{
		/// <summary>
		/// Items in insertion order; Find uses the index for lookup instead of a linear scan.
		/// </summary>
		private readonly List<TaskSegmentSearchData> _data;
		/// <summary>
		/// Maps a ComputeKey string to the item's position in _data. The two must be cleared
		/// together or the stored positions stop matching.
		/// </summary>
		private readonly Dictionary<string, int> _index;

		/// <summary>
		/// Constructor
		/// </summary>
		public TaskSegmentSearchDataList()
		{
			_data = new List<TaskSegmentSearchData>();
			_index = new Dictionary<string, int>();
		}

		/// <summary>
		/// Get enumerator
		/// </summary>
		/// <returns>Enumerator of <see cref="TaskSegmentSearchData"/></returns>
		public IEnumerator<TaskSegmentSearchData> GetEnumerator()
		{
			return _data.GetEnumerator();
		}

		/// <summary>
		/// Get enumerator
		/// </summary>
		/// <returns>Enumerator</returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Return TaskSegmentSearchData at index 
		/// </summary>
		public TaskSegmentSearchData this[int index] => _data[index];

		/// <summary>
		/// ComputeKey
		/// </summary>
		/// <param name="pid">paragraph unit id</param>
		/// <param name="sid">segment id</param>
		/// <returns>Generated key</returns>
		public static string ComputeKey (ParagraphUnitId pid, SegmentId sid)
		{
			// The "@@P"/"@@S" markers separate the two ids, so paragraph 1 with segment 23 yields
			// "@@P1@@S23" while paragraph 12 with segment 3 yields "@@P12@@S3".
			return "@@P" + pid.Id + "@@S" + sid.Id;
		}

		/// <summary>
		/// Adds task segment search data
		/// </summary>
		/// <param name="item">task segment search data to add</param>
		public void Add (TaskSegmentSearchData item)
		{
			// Appending first makes Count - 1 the new item's position, e.g. the first item is
			// stored under index 0.
			_data.Add(item);
			string key = ComputeKey(item.ParagraphUnitId, item.SegmentId);
			// Dictionary.Add throws on a duplicate paragraph/segment pair, and by then the item is
			// already in _data, so _data and _index are left with different counts.
			_index.Add(key, _data.Count - 1);
		}

		/// <summary>
		/// Clear container
		/// </summary>
		public void Clear ()
		{
			_data.Clear();
			_index.Clear();
		}

		/// <summary>
		/// get segment count
		/// </summary>
		public int Count => _data.Count;

		/// <summary>
		/// Find TaskSegmentSearchData by paragraphId and segmentId
		/// </summary>
		/// <param name="pid">paragraph unit id</param>
		/// <param name="sid">segment id</param>
		/// <returns>TaskSegmentSearchData (or null, if no data found)</returns>
		public TaskSegmentSearchData Find (ParagraphUnitId pid, SegmentId sid)
		{
			string key = ComputeKey(pid, sid);
			int index;
			// Returns null rather than throwing when the pair was never added.
			return _index.TryGetValue(key, out index) ? _data[index] : null;
		}
	}
}
