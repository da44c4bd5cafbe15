/*
 * Adds the same kind of encoded start and end markers to each segment of the bilingual document.
 * The marker id joins the paragraph unit id and the segment id, so segments with the same id in
 * different paragraph units get different markers. The start marker text is inserted at the
 * segment's front and the end marker text is appended at its end. Another start marker is then
 * added after each placeholder whose properties have the link-reference metadata key. All marker
 * items are text items built through PropertiesFactory and ItemFactory.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Markdown.Preview
{
	internal class BilingualSegmentAnnotator : AbstractBilingualSegmentAnnotator
	{
		/// <summary>
		/// Joins the paragraph unit id and the segment id. For example, "p7" and "3" become
		/// "p7DELIMITER3".
		/// </summary>
		private const string IdCombinationFormat = "{0}DELIMITER{1}";

		private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

		protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
		{
			var id = string.Format(CultureInfo.InvariantCulture, IdCombinationFormat, paragraphUnitId, segment.Properties.Id.Id);
			var startAnnotation = _annotationTranscoder.Encode(
				string.Format(CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR", id));

			var endAnnotation = _annotationTranscoder.Encode(
				string.Format(CultureInfo.InvariantCulture, "GARLETOR/-/{0}/GARLETOR", id));

			AddSegmentAnnotation(segment, startAnnotation, endAnnotation);

			AddExtraSegmentAnnotationAfterPlaceholders(segment, startAnnotation);
		}

		private void AddSegmentAnnotation(ISegment segment, string startAnnotation, string endAnnotation)
		{
			var startTextProperties = PropertiesFactory.CreateTextProperties(startAnnotation);
			var startText = ItemFactory.CreateText(startTextProperties);
			segment.Insert(0, startText);

			var endTextProperties = PropertiesFactory.CreateTextProperties(endAnnotation);
			var endText = ItemFactory.CreateText(endTextProperties);
			segment.Add(endText);
		}

		private void AddExtraSegmentAnnotationAfterPlaceholders(ISegment segment, string startAnnotation)
		{
			// The matching tags are copied into a list first, because the loop below inserts items
			// into the parents that AllSubItems walks.
			var placeholderTags = segment.AllSubItems.OfType<IPlaceholderTag>()
				.Where(pl => pl.Properties.MetaDataContainsKey("Is link reference placeholder")).ToList();

			foreach (var placeholderTag in placeholderTags)
			{
				var index = placeholderTag.IndexInParent + 1;
				// A new text item is created for every placeholder, so each inserted marker is a
				// separate item with its own parent.
				var startTextProperties = PropertiesFactory.CreateTextProperties(startAnnotation);
				var startText = ItemFactory.CreateText(startTextProperties);

				// When the placeholder is the last child of its parent, index equals Count, so the
				// marker is appended rather than inserted.
				if (index < placeholderTag.Parent.Count)
				{
					placeholderTag.Parent.Insert(index, startText);
				}
				else
				{
					placeholderTag.Parent.Add(startText);
				}
			}
		}
	}
}
