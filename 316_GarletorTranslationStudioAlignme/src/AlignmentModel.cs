using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Processing.Alignment.Common;
using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// The alignments of a session as the editor changes them. Every segment belongs to one alignment: a segment no
	/// other segment is aligned with stands alone (one to none). Each change reports <see cref="AlignmentsChanged"/>.
	/// </summary>
	public class AlignmentModel
	{
		/// <summary>
		/// What <see cref="UpdateAlignment"/> does with the given segments.
		/// </summary>
		public enum UpdateMode
		{
			/// <summary>The segments become one alignment; the alignments they were in lose them.</summary>
			Add,
			/// <summary>The alignments holding the segments are taken apart into segments standing alone.</summary>
			Remove,
			/// <summary>The segments are paired one to one in order.</summary>
			ConnectOneToOne
		}

		private readonly List<AlignmentData> _alignments;

		public AlignmentModel(List<AlignmentData> alignments)
		{
			_alignments = alignments ?? new List<AlignmentData>();
		}

		public event EventHandler AlignmentsChanged;

		/// <summary>
		/// Where a segment stands in its document, for keeping the alignments in document order; the segment's id (a
		/// number) unless the editor says otherwise.
		/// </summary>
		public Func<DocumentSegmentId, long> SegmentOrder { get; set; }

		/// <summary>
		/// The alignments, in the order of their first source segment; the list the session keeps.
		/// </summary>
		public List<AlignmentData> Alignments => _alignments;

		/// <summary>
		/// The alignment a segment is in, on the side given; null for none.
		/// </summary>
		public AlignmentData GetAlignment(DocumentSegmentId segmentId, bool leftSide)
		{
			return _alignments.FirstOrDefault(a => (leftSide ? a.LeftIds : a.RightIds).Contains(segmentId));
		}

		/// <summary>
		/// The alignments holding any of the segments.
		/// </summary>
		public List<AlignmentData> GetAlignments(IEnumerable<DocumentSegmentId> leftIds, IEnumerable<DocumentSegmentId> rightIds)
		{
			HashSet<DocumentSegmentId> left = new HashSet<DocumentSegmentId>(leftIds ?? Enumerable.Empty<DocumentSegmentId>());
			HashSet<DocumentSegmentId> right = new HashSet<DocumentSegmentId>(rightIds ?? Enumerable.Empty<DocumentSegmentId>());
			return _alignments.Where(a => a.LeftIds.Any(left.Contains) || a.RightIds.Any(right.Contains)).ToList();
		}

		public List<AlignmentData> GetConfirmedAlignments()
		{
			return _alignments.Where(a => a.Confirmed).ToList();
		}

		/// <summary>
		/// Changes the alignments of the given segments as the mode says; with record the change is returned for undo.
		/// </summary>
		public AlignmentsChangeInfo UpdateAlignment(IEnumerable<DocumentSegmentId> sourceSegmentIds, IEnumerable<DocumentSegmentId> targetSegmentIds,
			UpdateMode updateMode, bool record)
		{
			List<DocumentSegmentId> left = (sourceSegmentIds ?? Enumerable.Empty<DocumentSegmentId>()).ToList();
			List<DocumentSegmentId> right = (targetSegmentIds ?? Enumerable.Empty<DocumentSegmentId>()).ToList();
			if (updateMode == UpdateMode.ConnectOneToOne)
			{
				return ConnectOneToOne(left, right);
			}
			List<AlignmentData> original = GetAlignments(left, right);
			List<AlignmentData> replacement = new List<AlignmentData>();
			if (updateMode == UpdateMode.Add)
			{
				replacement.AddRange(Rests(original, left, right));
				replacement.Add(new AlignmentData(left, right) { Confirmed = true, Quality = AlignmentQuality.High, Score = 100 });
			}
			else
			{
				foreach (AlignmentData alignment in original)
				{
					replacement.AddRange(Alone(alignment));
				}
			}
			Replace(original, replacement);
			return record ? new AlignmentsChangeInfo(original, replacement) : null;
		}

		/// <summary>
		/// Pairs the given segments one to one in order (the first source segment with the first target segment …);
		/// segments left over stand alone.
		/// </summary>
		public AlignmentsChangeInfo ConnectOneToOne(IEnumerable<DocumentSegmentId> sourceSegmentIds, IEnumerable<DocumentSegmentId> targetSegmentIds)
		{
			List<DocumentSegmentId> left = (sourceSegmentIds ?? Enumerable.Empty<DocumentSegmentId>()).ToList();
			List<DocumentSegmentId> right = (targetSegmentIds ?? Enumerable.Empty<DocumentSegmentId>()).ToList();
			List<AlignmentData> original = GetAlignments(left, right);
			List<AlignmentData> replacement = Rests(original, left, right).ToList();
			int pairs = Math.Min(left.Count, right.Count);
			for (int i = 0; i < pairs; i++)
			{
				replacement.Add(new AlignmentData(new[] { left[i] }, new[] { right[i] }) { Confirmed = true, Quality = AlignmentQuality.High, Score = 100 });
			}
			replacement.AddRange(left.Skip(pairs).Select(id => new AlignmentData(new[] { id }, new DocumentSegmentId[0])));
			replacement.AddRange(right.Skip(pairs).Select(id => new AlignmentData(new DocumentSegmentId[0], new[] { id })));
			Replace(original, replacement);
			return new AlignmentsChangeInfo(original, replacement);
		}

		public void RemoveAlignments(IEnumerable<AlignmentData> alignments)
		{
			foreach (AlignmentData alignment in alignments.ToList())
			{
				_alignments.Remove(alignment);
			}
			OnAlignmentsChanged();
		}

		public void AddAlignments(IEnumerable<AlignmentData> alignments)
		{
			_alignments.AddRange(alignments);
			Sort();
			OnAlignmentsChanged();
		}

		/// <summary>
		/// Takes every alignment apart: each segment stands alone. Returns the alignments as they were.
		/// </summary>
		public List<AlignmentData> RemoveAllAlignments()
		{
			List<AlignmentData> removed = new List<AlignmentData>(_alignments);
			_alignments.Clear();
			_alignments.AddRange(removed.SelectMany(Alone));
			Sort();
			OnAlignmentsChanged();
			return removed;
		}

		public void ClearAlignments()
		{
			_alignments.Clear();
			OnAlignmentsChanged();
		}

		public void SetConfirmationOnAlignments(IEnumerable<AlignmentData> alignments, bool confirmed)
		{
			foreach (AlignmentData alignment in alignments)
			{
				alignment.Confirmed = confirmed;
			}
			OnAlignmentsChanged();
		}

		/// <summary>
		/// Confirms or rejects every alignment that joins segments on both sides.
		/// </summary>
		public void SetConfirmationOnAllAlignments(bool confirmed)
		{
			SetConfirmationOnAlignments(_alignments.Where(a => a.LeftIds.Count > 0 && a.RightIds.Count > 0), confirmed);
		}

		/// <summary>
		/// What the touched alignments hold besides the given segments stays aligned as it was, less those.
		/// </summary>
		private static IEnumerable<AlignmentData> Rests(List<AlignmentData> original, List<DocumentSegmentId> left, List<DocumentSegmentId> right)
		{
			return original.Select(alignment => Rest(alignment, left, right)).Where(rest => rest != null);
		}

		/// <summary>
		/// The alignment less the given segments; null when nothing of it is left.
		/// </summary>
		private static AlignmentData Rest(AlignmentData alignment, List<DocumentSegmentId> left, List<DocumentSegmentId> right)
		{
			List<DocumentSegmentId> restLeft = alignment.LeftIds.Where(id => !left.Contains(id)).ToList();
			List<DocumentSegmentId> restRight = alignment.RightIds.Where(id => !right.Contains(id)).ToList();
			if (restLeft.Count == 0 && restRight.Count == 0)
			{
				return null;
			}
			return new AlignmentData(restLeft, restRight)
			{
				Confirmed = alignment.Confirmed && restLeft.Count > 0 && restRight.Count > 0,
				Quality = restLeft.Count > 0 && restRight.Count > 0 ? alignment.Quality : AlignmentQuality.None,
				Score = restLeft.Count > 0 && restRight.Count > 0 ? alignment.Score : 0
			};
		}

		/// <summary>
		/// Each segment of the alignment standing alone.
		/// </summary>
		private static IEnumerable<AlignmentData> Alone(AlignmentData alignment)
		{
			if (alignment.LeftIds.Count + alignment.RightIds.Count <= 1)
			{
				return new[] { alignment };
			}
			return alignment.LeftIds.Select(id => new AlignmentData(new[] { id }, new DocumentSegmentId[0]))
				.Concat(alignment.RightIds.Select(id => new AlignmentData(new DocumentSegmentId[0], new[] { id })));
		}

		private void Replace(List<AlignmentData> original, List<AlignmentData> replacement)
		{
			foreach (AlignmentData alignment in original)
			{
				_alignments.Remove(alignment);
			}
			_alignments.AddRange(replacement);
			Sort();
			OnAlignmentsChanged();
		}

		/// <summary>
		/// Keeps the alignments in the order of their segments' ids (numbers), source first.
		/// </summary>
		private void Sort()
		{
			List<AlignmentData> sorted = _alignments.OrderBy(a => Order(a.LeftIds)).ThenBy(a => Order(a.RightIds)).ToList();
			_alignments.Clear();
			_alignments.AddRange(sorted);
		}

		private long Order(List<DocumentSegmentId> ids)
		{
			if (ids.Count == 0)
			{
				return long.MaxValue;
			}
			if (SegmentOrder != null)
			{
				return ids.Min(SegmentOrder);
			}
			long order;
			return long.TryParse(ids[0].SegmentId.Id, out order) ? order : long.MaxValue;
		}

		private void OnAlignmentsChanged()
		{
			AlignmentsChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
