using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmLinguaTools
{
	/// <summary>
	/// Helper class providing methods to transfer segments with all the necessary fix-ups
	/// </summary>
	public class SegmentTransferHelper
	{
		private readonly object _syncObject = new object();
		private const string ArtificialIdPrefix = "pm";

		/// <summary>
		/// Merge segments belonging to the same paragraph. Merges <paramref name="toMerge"/> segments into <paramref name="firstSegment"/>
		/// </summary>
		/// <param name="firstSegment">The <see cref="Segment"/> into which the next <paramref name="toMerge"/> segments will be merged</param>
		/// <param name="toMerge">The number of <see cref="Segment"/>s to merge with <paramref name="firstSegment"/></param>
		/// <returns>The count of unmerged segments</returns>
		public static int MergeSegmentsInParagraphUnit(Segment firstSegment, int toMerge)
		{
			// Get the first segment index for insert purposes
			int firstIndexInParent = firstSegment.IndexInParent;
			// mergedCount counts every item removed from the parent (segments, tag pairs and
			// anything else), so it can differ from toMerge.
			int mergedCount = 0;
			// Loop on how many segments will be merged
			for (int i = toMerge; i > 0;)
			{
				// This always reads the sibling directly after firstSegment, because each Remove
				// below shifts the next item into that slot.
				MarkupData nextMarkup = firstSegment.Parent[firstIndexInParent + 1];

				//we are only interested in segments/segment markers
				Segment nextSegment = nextMarkup as Segment;
				TagPair tagPair = nextMarkup as TagPair;

				// Move the markup data out of the parent container
				firstSegment.Parent.Remove(nextMarkup);
				mergedCount += 1;

				if (nextSegment != null)
				{
					// Move all items out of the next segment, which in fact become a list with one element: its own content
					foreach (MarkupData markupData in nextSegment)
					{
						// Insert all the items at the end of the first segment
						firstSegment.Insert(firstSegment.Count, markupData.Clone());
					}
					i--;
				}
				else if (tagPair != null)
				{
					// A tag pair uses up two counts plus one per nested sub item, so i can drop
					// below zero and end the loop. For example, toMerge 3 and a pair with one sub
					// item gives 3 - 2 - 1 = 0.
					i -= 2; //reduce the segments count by 2 since we'll put the entire tagpair in the list
					i -= tagPair.AllSubItems.Count(); //also subtract the sub items of the tag pair

					// Also insert it at the end of the first segment
					firstSegment.Insert(firstSegment.Count, nextMarkup);
				}
				else
				{
					i--;
					// Insert it at the end of the first segment
					firstSegment.Insert(firstSegment.Count, nextMarkup);
				}
			}
			return mergedCount;
		}

		/// <summary>
		/// Renumber tags from given p-unit
		/// </summary>
		/// <param name="paragraphUnitId">id of the paragraph unit, used in the new tag numbers</param>
		/// <param name="paragraph">paragraph whose tag pairs are renumbered</param>
		public static void RenumberTagIds(string paragraphUnitId, Paragraph paragraph)
		{
			// Increase by 1 since we start from 2
			int id = 1;
			// Go through all the sub items of the paragraph
			foreach (MarkupData markupData in paragraph.AllSubItems)
			{
				TagPair tagPair = markupData as TagPair;
				//If the markup data is a TagPair
				if (tagPair != null)
				{
					// Increase the id index
					id++; //add by 1 for all found tags, starting from 2
					// Example: paragraphUnitId "7" with three tag pairs gives "rt7_2", "rt7_3" and
					// "rt7_4", in the order AllSubItems yields them.
					tagPair.TagNumber = "rt" + paragraphUnitId + "_" + id;
				}
			}
		}

		/// <summary>
		/// Fix up tags in the target segment 
		/// </summary>
		/// <param name="targetContainer">target item</param>
		/// <param name="tagContainer">source tags</param>
		/// <param name="alreadyFoundTags">previously encountered tags</param>
		public void FixTags(MarkupDataContainer targetContainer, TagContainer tagContainer, List<TagPair> alreadyFoundTags = null)
		{
			// One list is passed through all recursive calls, so a source tag recorded for one
			// target tag is known when later target tags are matched.
			if (alreadyFoundTags == null)
			{
				alreadyFoundTags = new List<TagPair>();
			}

			if (targetContainer == null)
			{
				return;
			}

			foreach (MarkupData item in targetContainer)
			{
				var tagPair = item as TagPair;
				if (tagPair != null)
				{
					// The pair is fixed before its children are visited, so its match is already
					// in alreadyFoundTags when nested tags are looked up.
					FixAbstractTagInContainer(tagContainer, alreadyFoundTags, tagPair, x => SetTagProperties(tagPair, x), () => tagPair.TagNumber = GenerateArtificalTagId(tagContainer));

					FixTags(tagPair, tagContainer, alreadyFoundTags);
				}
				else
				{
					// Locked content and other containers are walked with the same list; only
					// TagPair items are changed.
					var subSegment = item as LockedContentContainer;
					if (subSegment != null)
					{
						FixTags(subSegment, tagContainer, alreadyFoundTags);
					}
					else
					{
						var paragraphUnit = item as MarkupDataContainer;
						if (paragraphUnit != null)
						{
							FixTags(paragraphUnit, tagContainer, alreadyFoundTags);
						}
					}
				}
			}
		}

		/// <summary>
		/// A matched tag takes the source definition id. An unmatched tag gets a new artificial
		/// number unless it is a legacy quick insert tag. The unmatched target tag is always added
		/// to alreadyFoundTags, and a matched source tag is added only when FindRelatedTag reports
		/// valueFromCollection.
		/// </summary>
		private static void FixAbstractTagInContainer(
			TagContainer tagContainer, 
			ICollection<TagPair> alreadyFoundTags, 
			TagPair item, 
			Action<TagPair> propertiesSetter, 
			Action tagIdSetter)
		{
			// look for a source tag
			bool valueFromCollection;
			var sourceTag = tagContainer.FindRelatedTag(item, alreadyFoundTags, out valueFromCollection);
			if (sourceTag != null)
			{
				if (valueFromCollection)
				{
					alreadyFoundTags.Add(sourceTag);
				}
				propertiesSetter.Invoke(sourceTag);
                if(sourceTag.Definition.SubContent != null && sourceTag.Definition.SubContent.Any())
				{
					RestoreSubsegments(item, sourceTag);
				}				
				return;
			}
			if (!IsLegacyQuickInsert(item))
			{
				//this tag did not occur in the source segment and is not a legacy quick insert tag.
				//give it a new id to ensure pairing tags are not matched with each other.
				tagIdSetter.Invoke();
			}
			//else keep the tag as is so we match the visual of any old projects having these tags.
			alreadyFoundTags.Add(item);
		}

		/// <summary>
		/// The lookup is by TagNumber against the fixed name list, including the "q"-prefixed
		/// variants, and it is case-sensitive.
		/// </summary>
		private static bool IsLegacyQuickInsert(MarkupData item)
		{
			if (!(item is TagPair) && !(item is PlaceholderTag)) return false;
			var tagPlaceholder = item as TagPair;
			return _legacyQuickInsertTagIds.Contains(tagPlaceholder.TagNumber);
		}

		private static void SetTagProperties(PlaceholderTag itemAsPlaceholder, PlaceholderTag sourcePlaceholderTag)
		{
			itemAsPlaceholder.PlaceholderTagDefinitionId = sourcePlaceholderTag.PlaceholderTagDefinitionId;
		}

		/// <summary>
		/// Sets the properties from corresponding tag to the item.
		/// Updates as little as possible (DefinitionId) to prevent Lost Tag messages from popping up
		/// </summary>
		/// <param name="itemAsTagPair">Tag to update</param>
		/// <param name="correspondingTagPair">Source, from which Id is used</param>
		private static void SetTagProperties(TagPair itemAsTagPair, TagPair correspondingTagPair)
		{
			itemAsTagPair.TagPairDefinitionId = correspondingTagPair.TagPairDefinitionId;
		}

		/// <summary>
		/// Fix up not found tags in the target segment 
		/// </summary>
		/// <param name="targetContainer">target item</param>
		/// <param name="tagContainer">source tags</param>
		public bool FixNotFoundTags(Segment targetContainer, TagContainer tagContainer)
		{
            if(tagContainer == null) throw new ArgumentNullException("tagContainer");
			// This reports a problem and changes nothing. It returns true when an artificial
			// closing tag ("</...") has the same display text as the most recently pushed open
			// artificial tag. Self-closing ("/>") tags never go on the stack.
			int i = 0;
			var unclosedTags = new Stack<PlaceholderTag>();
			bool currentPUnitPartIsIncorrect = false;
			for (; i < targetContainer.Count; i++)
			{
				//if this is an artificial tag (which isn't present in the source segment)
				//make sure that the closing tag for it is matching.
                var placeholderTag = targetContainer[i] as PlaceholderTag;
				// Only tags whose number carries the "pm" prefix used by GenerateArtificalTagId
				// are checked.
				if (placeholderTag != null && placeholderTag.TagNumber.StartsWith(ArtificialIdPrefix))
				{
					if (unclosedTags.Count > 0 && placeholderTag.Definition.TagContent.StartsWith("</"))
					{
						if (unclosedTags.Peek().Definition.DisplayText == placeholderTag.Definition.DisplayText)
						{
							currentPUnitPartIsIncorrect = true;
						}
						else if (!placeholderTag.Definition.TagContent.EndsWith("/>"))
						{ //only add opening tags to the stack.
							unclosedTags.Push(placeholderTag);
						}
					}
					else if (!placeholderTag.Definition.TagContent.EndsWith("/>"))
					{ //only add opening tags to the stack.
						unclosedTags.Push(placeholderTag);
					}
				}
			}
			return currentPUnitPartIsIncorrect;
		}

		/// <summary>
		/// Fix up the ids of placeholder tag definitions in the target segment
		/// </summary>
		/// <param name="targetContainer">target item</param>
		/// <param name="tagContainer">source tags</param>
		public void FixUpPlaceholderIds(Segment targetContainer, TagContainer tagContainer)
		{
			var visitor = new FixUpPlaceholderIdsVisitor(tagContainer);
			targetContainer.AcceptVisitor(visitor);
		}

		internal string GenerateArtificalTagId(TagContainer tagContainer)
		{
			string newId;
			//make sure the artificially created id is unique
			lock (_syncObject)
			{
				// The id is "pm" followed by a GUID, and a new GUID is drawn while tagContainer
				// already holds that id. The lock is per helper instance.
				do
				{
					newId = ArtificialIdPrefix + Guid.NewGuid();
				} while (tagContainer != null && tagContainer.Contains(newId));
			}
			return newId;
		}

		private static void RestoreSubsegments(TagPair tagToUpdate, TagPair sourceTag)
		{
		}

		/// <summary>
		/// A hash-set of known, legacy tag ids which should be considered valid tags. This is important in regard to
		/// display of historical and unreviewed projects.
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
