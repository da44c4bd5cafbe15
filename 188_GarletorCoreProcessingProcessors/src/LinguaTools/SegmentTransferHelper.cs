using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Core.Processing.Processors.PerfectMatch.LinguaTools
{
	/// <summary>
	/// Helper class providing methods to transfer segments of the file type framework's model with all the
	/// necessary fix-ups.
	/// </summary>
	public class SegmentTransferHelper
	{
		private readonly object _syncObject = new object();
		private const string ArtificialIdPrefix = "pm";

		/// <summary>
		/// Merges the <paramref name="toMerge"/> segments after <paramref name="firstSegment"/> in its paragraph into it,
		/// with the items between them.
		/// </summary>
		/// <returns>The count of items removed from the paragraph</returns>
		public static int MergeSegmentsInParagraphUnit(ISegment firstSegment, int toMerge)
		{
			int firstIndexInParent = firstSegment.IndexInParent;
			int mergedCount = 0;
			for (int i = toMerge; i > 0 && firstIndexInParent + 1 < firstSegment.Parent.Count;)
			{
				// Each removal shifts the next item into the slot after the first segment.
				IAbstractMarkupData nextMarkup = firstSegment.Parent[firstIndexInParent + 1];
				firstSegment.Parent.Remove(nextMarkup);
				mergedCount += 1;

				if (nextMarkup is ISegment nextSegment)
				{
					nextSegment.MoveAllItemsTo(firstSegment);
					i--;
				}
				else if (nextMarkup is ITagPair tagPair)
				{
					// A tag pair uses up two counts plus one per nested sub item.
					i -= 2;
					i -= tagPair.AllSubItems.Count();
					firstSegment.Add(nextMarkup);
				}
				else
				{
					i--;
					firstSegment.Add(nextMarkup);
				}
			}
			return mergedCount;
		}

		/// <summary>
		/// Gives each tag of the target the id of the corresponding source tag; a tag the source does not have gets a
		/// new artificial id, unless it is a legacy quick insert.
		/// </summary>
		public void FixTags(IAbstractMarkupDataContainer targetContainer, TagContainer tagContainer, List<IAbstractTag> alreadyFoundTags = null)
		{
			if (alreadyFoundTags == null)
			{
				alreadyFoundTags = new List<IAbstractTag>();
			}

			if (targetContainer == null)
			{
				return;
			}

			foreach (IAbstractMarkupData item in targetContainer)
			{
				if (item is IAbstractTag tag && (tag is ITagPair || tag is IPlaceholderTag))
				{
					FixAbstractTagInContainer(tagContainer, alreadyFoundTags, tag);
				}

				if (item is ILockedContent lockedContent)
				{
					FixTags(lockedContent.Content, tagContainer, alreadyFoundTags);
				}
				else if (item is IAbstractMarkupDataContainer container)
				{
					FixTags(container, tagContainer, alreadyFoundTags);
				}
			}
		}

		private void FixAbstractTagInContainer(TagContainer tagContainer, ICollection<IAbstractTag> alreadyFoundTags, IAbstractTag item)
		{
			var sourceTag = tagContainer.FindRelatedTag(item, alreadyFoundTags, out bool valueFromCollection);
			if (sourceTag != null)
			{
				if (valueFromCollection)
				{
					alreadyFoundTags.Add(sourceTag);
				}
				SetTagId(item, sourceTag.TagProperties.TagId.Id);
				return;
			}
			if (!_legacyQuickInsertTagIds.Contains(item.TagProperties.TagId.Id))
			{
				// This tag did not occur in the source segment and is not a legacy quick insert tag:
				// a new id keeps it from pairing with another tag.
				SetTagId(item, GenerateArtificalTagId(tagContainer));
			}
			alreadyFoundTags.Add(item);
		}

		private static void SetTagId(IAbstractTag tag, string id)
		{
			if (tag is ITagPair tagPair)
			{
				tagPair.StartTagProperties.TagId = new TagId(id);
				if (tagPair.EndTagProperties != null)
				{
					tagPair.EndTagProperties.TagId = new TagId(id);
				}
			}
			else if (tag is IPlaceholderTag placeholderTag)
			{
				placeholderTag.Properties.TagId = new TagId(id);
			}
		}

		/// <summary>
		/// Checks the artificial tags of the target: true when an artificial closing tag has the display text of the
		/// artificial tag opened last.
		/// </summary>
		public bool FixNotFoundTags(ISegment targetContainer, TagContainer tagContainer)
		{
			if (tagContainer == null) throw new ArgumentNullException("tagContainer");
			var unclosedTags = new Stack<IPlaceholderTag>();
			bool currentPUnitPartIsIncorrect = false;
			for (int i = 0; i < targetContainer.Count; i++)
			{
				var placeholderTag = targetContainer[i] as IPlaceholderTag;
				if (placeholderTag != null && placeholderTag.Properties.TagId.Id != null && placeholderTag.Properties.TagId.Id.StartsWith(ArtificialIdPrefix))
				{
					string tagContent = placeholderTag.Properties.TagContent ?? string.Empty;
					if (unclosedTags.Count > 0 && tagContent.StartsWith("</"))
					{
						if (unclosedTags.Peek().Properties.DisplayText == placeholderTag.Properties.DisplayText)
						{
							currentPUnitPartIsIncorrect = true;
						}
						else if (!tagContent.EndsWith("/>"))
						{
							unclosedTags.Push(placeholderTag);
						}
					}
					else if (!tagContent.EndsWith("/>"))
					{
						unclosedTags.Push(placeholderTag);
					}
				}
			}
			return currentPUnitPartIsIncorrect;
		}

		/// <summary>
		/// Gives each placeholder of the target the id of the source placeholder with the same content, each source
		/// placeholder once, in order.
		/// </summary>
		public void FixUpPlaceholderIds(ISegment targetContainer, TagContainer tagContainer)
		{
			var sourcePlaceholders = (tagContainer.AllTags ?? new List<IAbstractTag>()).OfType<IPlaceholderTag>().ToList();
			foreach (var placeholderTag in targetContainer.AllSubItems.OfType<IPlaceholderTag>())
			{
				var sourceTag = sourcePlaceholders.FirstOrDefault(tag => tag.Properties.TagContent == placeholderTag.Properties.TagContent);
				if (sourceTag != null)
				{
					sourcePlaceholders.Remove(sourceTag);
					placeholderTag.Properties.TagId = sourceTag.Properties.TagId;
				}
			}
		}

		internal string GenerateArtificalTagId(TagContainer tagContainer)
		{
			string newId;
			lock (_syncObject)
			{
				do
				{
					newId = ArtificialIdPrefix + Guid.NewGuid();
				} while (tagContainer != null && tagContainer.Contains(newId));
			}
			return newId;
		}

		/// <summary>
		/// Known legacy tag ids which are valid tags, for the display of older projects.
		/// </summary>
		private static HashSet<string> _legacyQuickInsertTagIds = new HashSet<string>
		{
			"Bold", "Italic", "Underline", "Subscript", "Superscript", "SmallCaps",
			"NonBreakingHyphen", "OptionalHyphen", "NoBold", "NoItalic", "NoUnderline",
			"NoSubscript", "NoSuperscript", "StrikeThrough", "NoStrikeThrough",
			"NoSmallCaps", "DoubleUnderline", "NoDoubleUnderline", "SortOrder",
			"qBold", "qItalic", "qUnderline", "qSubscript", "qSuperscript", "qSmallCaps",
			"qNonBreakingHyphen", "qOptionalHyphen", "qNoBold", "qNoItalic", "qNoUnderline",
			"qNoSubscript", "qNoSuperscript", "qStrikeThrough", "qNoStrikeThrough",
			"qNoSmallCaps", "qDoubleUnderline", "qNoDoubleUnderline", "qSortOrder"
		};
	}
}
