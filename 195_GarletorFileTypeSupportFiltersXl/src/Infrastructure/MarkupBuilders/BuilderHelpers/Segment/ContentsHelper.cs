/*
 * Runs separate checks and edits on paragraph units: emptiness tests on source, target and
 * segments, unwrapping segments while keeping their content in place, and a metadata lookup for
 * segment source. The methods share no state, so they can be called in any order.
 */
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Xliff.Common;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.BuilderHelpers.Segment
{
	internal class ContentsHelper
	{
		internal bool IsEmptySegmentPair(IParagraphUnit paragraph)
		{
			if (paragraph.Target.Count == 0 && paragraph.Source.Count == 0)
				return true;

			// The top-level counts were not both zero, so emptiness now means every container at
			// any depth is empty; with no containers at all, All is vacuously true and the result
			// rests on the same test over the source.
			if (paragraph.Target.AllSubItems.OfType<IAbstractMarkupDataContainer>().All(x => x.Count == 0))
				return paragraph.Source.AllSubItems.OfType<IAbstractMarkupDataContainer>().All(x => x.Count == 0);

			return false;
		}

		internal void RemoveSegments(IParagraphUnit paragraphUnit)
		{
			// Each source segment is paired with the target segment holding the same properties
			// object, and ToList finishes this pairing before the loop below edits both
			// collections.
			paragraphUnit.Source.Where(item => item is ISegment)
				.Select(item => new { SourceSegment = item as ISegment, TargetSegment = paragraphUnit.Target.FirstOrDefault(it => it is ISegment && ((ISegment)it).Properties == ((ISegment)item).Properties) as ISegment })
				.ToList().ForEach(item =>
				{
					// The index is read before removal so the children go back at the exact
					// position the segment held.
					var sourceIndex = item.SourceSegment.IndexInParent;
					item.SourceSegment.RemoveFromParent();
					item.SourceSegment.MoveAllItemsTo(paragraphUnit.Source, sourceIndex);

					if (item.TargetSegment != null)
					{
						var targetIndex = item.TargetSegment.IndexInParent;
						item.TargetSegment.RemoveFromParent();
						// Target content is placed at the segment's former position.
						item.TargetSegment.MoveAllItemsTo(paragraphUnit.Target, targetIndex);
					}
				});
		}

		internal bool SegmentSourceExists(IMetaDataContainer context)
		{
			var context_md = new MetadataWrapper(context);
			return context_md.SegSourceExists();
		}

		internal bool HasEmptySegments(IParagraph paragraph)
		{
			return paragraph.AllSubItems.Where(it => it is ISegment).ToList()
				.All(segment => ((ISegment)segment).Count == 0);
		}

		internal bool IsTargetEmpty(IParagraph target)
		{
			int emptyItems = 0;
			// Counts and loops over top-level items only.
			int count = target.Count;

			foreach (var item in target)
			{
				var segment = item as ISegment;

				if (item is IText && IsTextElementEmpty(item))
					emptyItems++;
				else if (item is ISegment && IsSegmentEmpty(segment))
					emptyItems++;
			}

			// Any top-level item that is neither blank text nor an empty segment, such as a tag,
			// makes the target non-empty; a target with no items returns true.
			return emptyItems == count;
		}

		bool IsTextElementEmpty(IAbstractMarkupData textElement)
		{
			var text = textElement as IText;
			return text != null && string.IsNullOrWhiteSpace(text.Properties.Text);
		}

		bool IsSegmentEmpty(ISegment segment)
		{
			// A placeholder or tag pair at any depth makes the segment non-empty even if all its
			// text is blank; nonEmptySegment stays true only while every text item is blank.
			var elements = segment.AllSubItems.Count(elem => elem is IPlaceholderTag || elem is ITagPair);
			var ss = segment.AllSubItems.Where(elem => elem is IText).ToList();
			var nonEmptySegment = true;
			foreach (IText sd in ss)
			{
				if (!string.IsNullOrWhiteSpace(sd.Properties.Text))
				{
					nonEmptySegment = false;
				}
			}
			return elements <= 0 && nonEmptySegment;
		}
	}
}
