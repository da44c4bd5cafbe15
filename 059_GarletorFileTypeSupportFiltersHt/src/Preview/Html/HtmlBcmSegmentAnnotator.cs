/*
 * Marks where each segment begins and ends in the BCM model. It wraps the segment id in a start
 * marker "GARLETOR/{id}/GARLETOR" and an end marker "GARLETOR/-/{id}/GARLETOR", encodes both with
 * AnnotationTranscoder, and merges each into the first or last text child when there is one.
 * Otherwise it adds a new TextMarkup child. The start marker is placed first, and the segment must
 * have at least one child, since First throws on an empty sequence.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.Html.Preview.Html
{
  public class HtmlBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
  {
    private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

    protected override void AnnotateSegment(Segment segment, string segmentId)
    {
      AddSegmentStartAnnotation(segment, segmentId);
      AddSegmentEndAnnotation(segment, segmentId);
    }

    private void AddSegmentStartAnnotation(Segment segment, string segmentId)
    {
      var segmentWithStartAnnotation = _annotationTranscoder.Encode($"GARLETOR/{segmentId}/GARLETOR");

      // A leading tag gets the marker inserted before it as its own text child, so the marker
      // always comes first.
      var textMarkup = segment.Children.First() as TextMarkup;
      if (textMarkup != null)
      {
        textMarkup.Text = segmentWithStartAnnotation + textMarkup.Text;
        return;
      }

      var indexStarTagInsertedAt = 0;
      var annotation = new TextMarkup(segmentWithStartAnnotation);
      segment.Insert(indexStarTagInsertedAt, annotation);
    }

    private void AddSegmentEndAnnotation(Segment segment, string segmentId)
    {
      var segmentAfterEndAnnotation = _annotationTranscoder.Encode($"GARLETOR/-/{segmentId}/GARLETOR");

      // SDLXLIFF allows annotation at the end of a segment to be after an ending tag; other file 
      // Filters expect that too, so we should preserve it also here
      var textMarkup = segment.Children.Last() as TextMarkup;
      if (textMarkup != null)
      {
        textMarkup.Text = textMarkup.Text + segmentAfterEndAnnotation;
        return;
      }

      // Inserting at Children.Count appends after a trailing tag, which keeps the end marker last.
      var endTagInsertedAt = segment.Children.Count;
      var annotation = new TextMarkup(segmentAfterEndAnnotation);
      segment.Insert(endTagInsertedAt, annotation);
    }
  }
}
