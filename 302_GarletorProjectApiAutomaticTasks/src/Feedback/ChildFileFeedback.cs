/*
 * Holds feedback for one file: a filename, total counts, a list of per-segment feedback, penalty
 * text and a pass flag. All are plain settable properties with no checks.
 */
using System.Collections.Generic;
using Garletor.ProjectApi.Implementation.Statistics;

namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
	public class ChildFileFeedback
	{
		private string _filename;
		private ICountData _total;
		private List<SegmentFeedbacks> _segmentFeedbacks;
		private string _penalty;
		private bool _pass;

		/// <summary>
		/// Starts each instance as passing, with empty strings, a fresh CountData and an empty
		/// list, so nothing reads as null until a setter assigns one.
		/// </summary>
		public ChildFileFeedback()
		{
			_filename = string.Empty;
			_total = new CountData();
			_segmentFeedbacks = new List<SegmentFeedbacks>();
			_penalty = string.Empty;
			_pass = true;
		}

		public string Filename
		{
			get { return _filename; }
			set { _filename = value; }
		}

		public virtual ICountData Total
		{
			get { return _total; }
			set { _total = value; }
		}

		public virtual List<SegmentFeedbacks> SegmentFeedbacks
		{
			get { return _segmentFeedbacks; }
			set { _segmentFeedbacks = value; }
		}

		public string Penalty
		{
			get { return _penalty; }
			set { _penalty = value; }
		}

		public bool Pass
		{
			get { return _pass; }
			set { _pass = value; }
		}
	}
}
