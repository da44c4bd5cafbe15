/*
 * Adds the same encoded start and end markers as the BCM annotator, here for the bilingual API.
 * Each marker's reference combines the paragraph unit id and the segment id. ProcessParagraphUnit
 * pads every empty segment in the source and target with one space before base processing. The
 * start marker is merged into leading text, or else inserted as a new text item, and the end
 * marker is handled the same way at the tail. The HTML preview generator adds this processor so
 * that PreviewWriter can later turn the markers into segment elements.
 */
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Preview
{
	internal class GDFBilingualSegmentAnnotator : AbstractBilingualSegmentAnnotator
	{
		private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

		/// <summary>
		/// For paragraph unit "pu1" and segment "3", this format gives "pu1DELIMITER3", so segment
		/// ids from different paragraph units stay distinct.
		/// </summary>
		private const string IdCombinationFormat = "{0}DELIMITER{1}";

		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			// Source and target sub-items are scanned together. Only items that are segments with
			// zero count get padded.
			foreach (var segment in paragraphUnit.Source.AllSubItems.Concat(paragraphUnit.Target.AllSubItems))
			{
				if (segment is ISegment seg && seg.Count == 0)
				{
					// The space gives the segment a first and a last item, so First() and Last()
					// below do not throw.
					seg.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(" ")));
				}
			}

			base.ProcessParagraphUnit(paragraphUnit);
		}

		protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
		{
			var id = string.Format(CultureInfo.InvariantCulture, IdCombinationFormat, paragraphUnitId,
				segment.Properties.Id.Id);
			AddSegmentStartAnnotation(segment, id);
			AddSegmentEndAnnotation(segment, id);
		}

		private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
		{
			var annotation =
				_annotationTranscoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR",
					segmentReference));
			// Insertion happens at index 0, so any existing first item that is not text keeps its
			// place after the marker.
			var abstractMarkupData = segment.First();
            if (abstractMarkupData is IText text)
			{
				text.Properties.Text = annotation + text.Properties.Text;
			}
			else
			{
				var textItem = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotation));
				segment.Insert(0, textItem);
			}
		}

		private void AddSegmentEndAnnotation(ISegment segment, string segmentReference)
		{
			var annotation =
				_annotationTranscoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/-/{0}/GARLETOR",
					segmentReference));
			var abstractMarkupData = segment.Last();
            if (abstractMarkupData is IText text)
			{
				text.Properties.Text = text.Properties.Text + annotation;
			}
			else
			{
				var textItem = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotation));
				segment.Add(textItem);
			}
		}
	}
}
