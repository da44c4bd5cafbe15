/*
 * Bilingual content handler that puts one translated segment into the first non-empty content
 * paragraph it sees. For every later content paragraph, it moves the source items into the target.
 * The constructor clones the translated segment and the source segment with the same id. Structure
 * paragraphs go to the base handler.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.Previews
{
	public class SegmentTranslator : AbstractBilingualContentHandler
	{
		private readonly ISegmentContainerNode _translatedSegmentNode;
		private readonly ISegment _sourceSegment;
		private readonly IAbstractMarkupDataContainer _translatedContent;
		private readonly IAbstractMarkupDataContainer _sourceContent;
		private bool _translationApplied;

		public SegmentTranslator(ISegmentContainerNode translatedSegmentNode)
		{
			_translatedSegmentNode = translatedSegmentNode;
			_translatedContent = _translatedSegmentNode.Segment.Clone() as IAbstractMarkupDataContainer;
			_sourceSegment = _translatedSegmentNode.Segment.ParentParagraphUnit.GetSourceSegment(_translatedSegmentNode.Segment.Properties.Id);
			_sourceContent = _sourceSegment.Clone() as IAbstractMarkupDataContainer;
		}

		/// <summary>
		/// Walks up the parent chain. At each tag pair, it moves all of content's items into a new
		/// pair with the same tag properties and sub-segments, then leaves that pair as content's
		/// only item. Inner tags wrap first, e.g. a segment in bold inside italic becomes
		/// italic(bold(segment)).
		/// </summary>
		private void AddParentTags(IAbstractMarkupDataContainer parent, IAbstractMarkupDataContainer content)
		{
			while (parent != null)
			{
				var tagPair = parent as ITagPair;
				if (tagPair != null)
				{
					var prependedTag = ItemFactory.CreateTagPair(tagPair.StartTagProperties, tagPair.EndTagProperties);
					if (tagPair.HasSubSegmentReferences)
					{
						prependedTag.AddSubSegmentReferences(tagPair.SubSegments);
					}
					content.MoveAllItemsTo(prependedTag);
					content.Add(prependedTag);
				}

				var info = parent as IAbstractMarkupData;
				if (info != null)
				{
					parent = info.Parent;
				}
				else
				{
					parent = null;
				}
			}
		}

		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			if (paragraphUnit.IsStructure)
			{
				base.ProcessParagraphUnit(paragraphUnit);
			}
			else
			{
				// Whitespace-only source paragraphs are skipped and do not use up the translation.
				if (paragraphUnit.Source.ToString().Trim().Length == 0)
				{
					return;
				}

				// Applied only once; the flag stays set, so every later content paragraph takes
				// the else branch.
				if (!_translationApplied)
				{
					AddParentTags(_translatedSegmentNode.Segment.Parent, _translatedContent);
					AddParentTags(_sourceSegment.Parent, _sourceContent);
					_translatedContent.MoveAllItemsTo(paragraphUnit.Target);
					_translationApplied = true;
				}
				else
				{
					paragraphUnit.Source.MoveAllItemsTo(paragraphUnit.Target);
					return;
				}
			}
		}
	}
}
