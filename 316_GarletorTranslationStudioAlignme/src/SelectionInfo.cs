using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// The segments selected on each side of the alignment editor, with the alignments they are in, and the segment the
	/// cursor is in.
	/// </summary>
	public class SelectionInfo
	{
		private readonly List<DocumentSegmentId> _left;
		private readonly List<DocumentSegmentId> _right;
		private readonly List<AlignmentData> _alignments;

		public SelectionInfo(IEnumerable<DocumentSegmentId> left, IEnumerable<DocumentSegmentId> right, AlignmentModel model,
			DocumentSegmentId currentSegment, bool canSplitCurrentSegment)
		{
			_left = left.ToList();
			_right = right.ToList();
			_alignments = model == null ? new List<AlignmentData>() : model.GetAlignments(_left, _right);
			CurrentSegment = currentSegment;
			CanSplitCurrentSegment = canSplitCurrentSegment;
		}

		public int LeftCount => _left.Count;

		public int RightCount => _right.Count;

		/// <summary>
		/// The segment the cursor is in; null for none.
		/// </summary>
		public DocumentSegmentId CurrentSegment { get; }

		/// <summary>
		/// Whether the cursor stands inside the text of the current segment, so that it can be split there.
		/// </summary>
		public bool CanSplitCurrentSegment { get; }

		/// <summary>
		/// Whether a selected segment is aligned with a segment on the other side.
		/// </summary>
		public bool HaveAnyAlignments()
		{
			return _alignments.Any(IsJoined);
		}

		public bool HaveAnyConfirmedAlignments()
		{
			return _alignments.Any(a => IsJoined(a) && a.Confirmed);
		}

		public bool HaveAnyRejectedAlignments()
		{
			return _alignments.Any(a => IsJoined(a) && !a.Confirmed);
		}

		/// <summary>
		/// Whether segments are selected on both sides and none of them is aligned with anything.
		/// </summary>
		public bool HaveEmptyAlignmentsOnBothSides()
		{
			return _left.Count > 0 && _right.Count > 0 && !HaveAnyAlignments();
		}

		private static bool IsJoined(AlignmentData alignment)
		{
			return alignment.LeftIds.Count > 0 && alignment.RightIds.Count > 0;
		}
	}
}
