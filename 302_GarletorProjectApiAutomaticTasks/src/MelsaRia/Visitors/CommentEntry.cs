/*
 * Groups a comment marker with the segment review markers recorded for it, keeping the marks in
 * the order they were added and exposing their count.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia.Visitors
{
  class CommentEntry
  {
    public ICommentMarker CommentMarker { get; set; }

    public void AddSegmentMark (SegmentReviewMarker segmentMark)
    {
      _segmentMarks.Add(segmentMark);
    }

    public IList<SegmentReviewMarker> SegmentMarks => _segmentMarks;

    public int SegmentMarkCount => _segmentMarks.Count;

    private readonly List<SegmentReviewMarker> _segmentMarks = new List<SegmentReviewMarker>();
  }
}
