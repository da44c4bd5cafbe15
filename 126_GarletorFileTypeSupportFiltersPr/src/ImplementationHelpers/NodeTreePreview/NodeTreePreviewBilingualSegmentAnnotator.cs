/*
 * Adds encoded segment annotations to bilingual segments so they survive into a preview.
 * AnnotateSegment builds one reference per segment from the paragraph unit id and segment id. It
 * puts a start annotation at the segment's beginning and an end annotation at its end, then adds
 * more start annotations after each placeholder and at the front of each tag pair's content.
 */
using System;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview
{
	public class NodeTreePreviewBilingualSegmentAnnotator : AbstractBilingualSegmentAnnotator
	{
		/// <summary>
		/// Example: paragraph unit "p1" and segment "4" give "p1DELIMITER4".
		/// </summary>
		public const string IdCombinationFormat = "{0}DELIMITER{1}";
		
		private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

		protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
		{
			string segmentReference = string.Format(CultureInfo.InvariantCulture, IdCombinationFormat, paragraphUnitId, segment.Properties.Id.Id);
			
			AddSegmentStartAnnotation(segment, segmentReference);
			AddSegmentEndAnnotation(segment, segmentReference);
				
			AddExtraSegmentAnnotationAfterStartTagsAndPlaceholders(segment, segmentReference);
		}
		
		private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
		{
			// The start marker has the form GARLETOR/ref/GARLETOR. The end marker adds "-/" before
			// the reference, and the decoder uses that prefix to tell the two apart.
			string segmentStartTag = _annotationTranscoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR", segmentReference));
			
			// First() requires a non-empty segment. An existing leading text item takes the
			// annotation as a prefix; otherwise a new text item is inserted at index 0.
			var firstInSegment = segment.First();
			if (firstInSegment is IText text)
			{
				text.Properties.Text = segmentStartTag + text.Properties.Text;
				return;
			}
			
			var newItem = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(segmentStartTag));
			segment.Insert(0, newItem);
		}

		private void AddSegmentEndAnnotation(ISegment segment, string segmentReference)
		{
			string segmentEndTag = _annotationTranscoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/-/{0}/GARLETOR", segmentReference));
			
			// Runs after the start annotation, so a segment holding a single text item carries
			// both annotations in that one text.
			var lastInSegment = segment.Last();
			if (lastInSegment is IText text)
			{
				text.Properties.Text += segmentEndTag;
				return;
			}
			
			var newItem = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(segmentEndTag));
			segment.Add(newItem);
		}

		private void AddExtraSegmentAnnotationAfterStartTagsAndPlaceholders(ISegment segment, string segmentReference)
		{
			// In the HTML pairing step, a start whose id matches the still-pending start is
			// dropped as a duplicate. These extra starts therefore only take effect where no start
			// for this segment is pending.
			string extraSegmentStartTag = _annotationTranscoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR", segmentReference));
			
			// Taken as a list before any insert, so the loop walks a fixed set of placeholders.
			var placeholders = segment.AllSubItems.OfType<IPlaceholderTag>().ToList();
			foreach (IPlaceholderTag placeholder in placeholders)
			{
				int indexOfPlaceholder = placeholder.IndexInParent;
				int nextIndex = indexOfPlaceholder + 1;
				// A placeholder that is last in its parent gets the annotation appended; otherwise
				// it goes in directly after it.
				if (nextIndex < placeholder.Parent.Count)
				{
					placeholder.Parent.Insert(nextIndex, ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(extraSegmentStartTag)));
				}
				else
				{
					placeholder.Parent.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(extraSegmentStartTag)));
				}
			}
			
			var startTags = segment.AllSubItems.OfType<ITagPair>().ToList();
			foreach (ITagPair startTag in startTags)
			{
				startTag.Insert(0, ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(extraSegmentStartTag)));
			}
		}
	}
}
