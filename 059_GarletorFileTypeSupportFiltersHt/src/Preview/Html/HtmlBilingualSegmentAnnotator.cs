/*
 * Applies the same start and end marking as the BCM annotator to bilingual API segments. The
 * difference is the reference: the paragraph unit id and the segment id are joined with the
 * literal "DELIMITER", so unit "pu1" and segment "3" give "pu1DELIMITER3". This keeps segment ids
 * unique across paragraph units. Markers are encoded by AnnotationTranscoder and merged into the
 * first or last IText item when present. Otherwise new text items are created through ItemFactory
 * and PropertiesFactory. The segment must not be empty, since First throws on an empty sequence.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Html.Preview.Html
{
  public class HtmlBilingualSegmentAnnotator : AbstractBilingualSegmentAnnotator
  {
    private const string IdCombinationFormat = "{0}DELIMITER{1}";

    private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

    protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
    {
      var segmentReference = string.Format(IdCombinationFormat, paragraphUnitId, segment.Properties.Id.Id);

      AddSegmentStartAnnotation(segment, segmentReference);
      AddSegmentEndAnnotation(segment, segmentReference);
    }

    private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
    {
      var segmentWithStartAnnotation = _annotationTranscoder.Encode($"GARLETOR/{segmentReference}/GARLETOR");

      var textMarkup = segment.First() as IText;
      if (textMarkup != null)
      {
        textMarkup.Properties.Text = segmentWithStartAnnotation + textMarkup.Properties.Text;
        return;
      }

      var indexStartTagInsertedAt = 0;
      // A segment that starts with a tag gets a new text item at index 0, in front of the tag.
      var annotation = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(segmentWithStartAnnotation));
      segment.Insert(indexStartTagInsertedAt, annotation);
    }

    private void AddSegmentEndAnnotation(ISegment segment, string segmentReference)
    {
      var segmentAfterEndAnnotation = _annotationTranscoder.Encode($"GARLETOR/-/{segmentReference}/GARLETOR");

      // SDLXLIFF allows annotation at the end of a segment to be after an ending tag; other file 
      // Filters expect that too, so we should preserve it also here
      var textMarkup = segment.Last() as IText;
      if (textMarkup != null)
      {
        textMarkup.Properties.Text = textMarkup.Properties.Text + segmentAfterEndAnnotation;
        return;
      }

      var annotation = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(segmentAfterEndAnnotation));
      // Add appends after any trailing tag, so the end marker is the segment's last item.
      segment.Add(annotation);
    }
  }
}
