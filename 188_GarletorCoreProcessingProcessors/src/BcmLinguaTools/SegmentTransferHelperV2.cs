/*
 * Static helpers that reshape target segments and align their tags with a source TagContainerV2.
 * MergeSegmentsInParagraphUnit pulls following siblings into a segment, and RenumberTagIds
 * rewrites tag pair numbers across a paragraph. FixTags walks a container tree and gives each tag
 * pair and placeholder the definition id, metadata and number of a matching source tag. When
 * nothing matches, the tag gets a fresh id starting with "pm". FixNotFoundTags later inspects
 * those "pm" placeholders, and FixUpPlaceholderIds hands the segment to
 * FixUpPlaceholderIdsVisitorV2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmLinguaTools
{
	/// <summary>
	/// Takes care of renumbering and transfer of segments.
	/// </summary>
	public static class SegmentTransferHelperV2
	{
		private const string ArtificialIdPrefix = "pm";

		/// <summary>
		/// Tag numbers in this set keep their value when no source tag matches, instead of
		/// receiving an artificial id.
		/// </summary>
		private static readonly HashSet<string> _legacyQuickInsertTagIds = new HashSet<string>
		{
			"Bold", "Italic", "Underline", "Subscript", "Superscript", "SmallCaps", "NonBreakingHyphen",
			"OptionalHyphen", "NoBold", "NoItalic", "NoUnderline", "NoSubscript", "NoSuperscript", "StrikeThrough",
			"NoStrikeThrough", "NoSmallCaps", "DoubleUnderline", "NoDoubleUnderline", "SortOrder",
			"qBold", "qItalic", "qUnderline", "qSubscript", "qSuperscript", "qSmallCaps", "qNonBreakingHyphen",
			"qOptionalHyphen", "qNoBold", "qNoItalic", "qNoUnderline", "qNoSubscript", "qNoSuperscript",
			"qStrikeThrough", "qNoStrikeThrough", "qNoSmallCaps", "qDoubleUnderline", "qNoDoubleUnderline", "qSortOrder"
		};

		/// <summary>
		/// Merges segments by copying markup data and removing them
		/// </summary>
		/// <returns>Number of merged markups</returns>
		public static int MergeSegmentsInParagraphUnit(Segment firstSegment, int toMerge)
		{
			var firstSegmentIndexInParent = firstSegment.IndexInParent;
			var mergedCounter = 0;

			while (toMerge > 0)
			{
				// The index is always the segment's position plus one, because each removal shifts
				// the next sibling into that slot. toMerge counts segments, so it can end below
				// zero. Example: toMerge 3 with siblings Segment, then a TagPair holding one sub
				// item. The segment takes 1 and the pair takes 2 + 1, so toMerge ends at -1 and
				// the method returns 2.
				var markupData = firstSegment.Parent[firstSegmentIndexInParent + 1];
				var subsegment = markupData as Segment;
				var subtagPair = markupData as TagPair;

				firstSegment.Parent.Remove(markupData);
				mergedCounter++;

				if (subsegment != null)
				{
					foreach (MarkupData subItem in subsegment)
					{
						// Clone is necessary for the explicit segment ends
						firstSegment.Insert(firstSegment.Count, subItem.Clone());
					}

					--toMerge;
				}
				else if (subtagPair != null)
				{
					toMerge -= 2; // subtag pair boundaries equals two segments
					toMerge -= subtagPair.AllSubItems.Count();
					firstSegment.Insert(firstSegment.Count, markupData);
				}
				else
				{
					--toMerge;
					firstSegment.Insert(firstSegment.Count, markupData);
				}
			}

			return mergedCounter;
		}

		/// <summary>
		/// Renumbers tag ids within the given paragraph
		/// </summary>
		public static void RenumberTagIds(string paragraphUnitId, Paragraph paragraph)
		{
			// The counter is raised before each use, so the first tag pair gets 2. For paragraph
			// unit id "7" the numbers are "rt7_2", "rt7_3" and so on.
			var numberCounter = 1;

			foreach (var markup in paragraph.AllSubItems)
			{
				var tagPair = markup as TagPair;

				if (tagPair != null)
				{
					// Parts of the logic need that this tag id is known and follows a certain pattern
					++numberCounter;
					tagPair.TagNumber = "rt" + paragraphUnitId + "_" + numberCounter;
				}
			}
		}

		public static void FixTags(
			MarkupDataContainer targetContainer, TagContainerV2 tagContainer, 
			List<TagPair> alreadyFoundTags = null,
			List<PlaceholderTag> alreadyFoundPhTags = null)
		{
			if (targetContainer == null)
				return;

			// The two lists are shared by every recursive call. A source tag consumed from the
			// pool in one branch is therefore not taken from the pool again in another.
			if (alreadyFoundTags == null)
				alreadyFoundTags = new List<TagPair>();

			if (alreadyFoundPhTags == null)
				alreadyFoundPhTags = new List<PlaceholderTag>();

			foreach (var item in targetContainer)
			{
				PlaceholderTag placeholder = item as PlaceholderTag;
				if (placeholder != null)
				{
					FixPlaceholderTagInContainer(tagContainer, alreadyFoundPhTags, placeholder);
					continue;
				}

				TagPair pair = item as TagPair;
				if (pair != null)
				{
					FixAbstractTagInContainer(tagContainer, alreadyFoundTags, pair);
					FixTags(pair, tagContainer, alreadyFoundTags, alreadyFoundPhTags);
					continue;
				}

				LockedContentContainer locked = item as LockedContentContainer;
				if (locked != null)
				{
					FixTags(locked, tagContainer, alreadyFoundTags, alreadyFoundPhTags);
					continue;
				}

				MarkupDataContainer container = item as MarkupDataContainer;
				if (container != null)
				{
					FixTags(container, tagContainer, alreadyFoundTags, alreadyFoundPhTags);
				}
			}
		}

		private static void FixAbstractTagInContainer(TagContainerV2 tagContainer, 
			ICollection<TagPair> alreadyFoundTags, TagPair item)
		{
			var foundCorrespondingTag = tagContainer.FindRelatedTagPair(item, alreadyFoundTags, out var isnew);
			if (foundCorrespondingTag != null)
			{
				if (isnew)
					alreadyFoundTags.Add(foundCorrespondingTag);

				item.TagPairDefinitionId = foundCorrespondingTag.TagPairDefinitionId;
				item.Metadata.Clear();
				item.Metadata = foundCorrespondingTag.Metadata;
				item.TagNumber = foundCorrespondingTag.TagNumber;
			}
			else
			{
				if (!_legacyQuickInsertTagIds.Contains(item.TagNumber))
				{
					item.TagNumber = GenerateArtificalTagId();
				}

				// Unmatched target pairs join the found list. A later identical target pair then
				// resolves to this one through the fallback search and takes over its artificial
				// number.
				alreadyFoundTags.Add(item);
			}
		}

		private static void FixPlaceholderTagInContainer(TagContainerV2 tagContainer,
			ICollection<PlaceholderTag> alreadyFoundPhTags, PlaceholderTag item)
		{
			var foundCorrespondingTag = tagContainer.FindRelatedPlaceholderTag(item, alreadyFoundPhTags, out var isnew);
			if (foundCorrespondingTag != null)
			{
				if (isnew)
					alreadyFoundPhTags.Add(foundCorrespondingTag);

				item.PlaceholderTagDefinitionId = foundCorrespondingTag.PlaceholderTagDefinitionId;
				item.Metadata.Clear();
				item.Metadata = foundCorrespondingTag.Metadata;
				item.TagNumber = foundCorrespondingTag.TagNumber;
			}
			else
			{
				if (!_legacyQuickInsertTagIds.Contains(item.TagNumber))
				{
					item.TagNumber = GenerateArtificalTagId();
				}

				alreadyFoundPhTags.Add(item);
			}
		}

		/// <summary>
		/// Stack based approach, starting from the beginning of the segment, 
		/// opening and closing artificially generated tag pairs match. 
		/// A match invalidates the other fix routine.
		/// </summary>
		public static bool FixNotFoundTags(Segment targetContainer, TagContainerV2 tagContainer)
		{
			if (tagContainer == null)
				throw new ArgumentNullException("tagContainer");

			// Only the segment's direct children are inspected, and only placeholders whose
			// numbers start with "pm". Placeholders that are not self-closing are pushed. A
			// closing placeholder whose display text equals the most recently pushed one sets the
			// returned flag.
			var i = 0;
			var tagStack = new Stack<PlaceholderTag>();
			var doubleUnderlineStackingFixed = false;
			for (; i < targetContainer.Count; ++i)
			{
				var placeholderTag = targetContainer[i] as PlaceholderTag;
				if (placeholderTag != null && placeholderTag.TagNumber.StartsWith(ArtificialIdPrefix))
				{
					if (tagStack.Count > 0 &&
						placeholderTag.Definition.TagContent.StartsWith("</"))
					{
						if (tagStack.Peek().Definition.DisplayText == placeholderTag.Definition.DisplayText)
						{
							doubleUnderlineStackingFixed = true;
						}
						else if (!placeholderTag.Definition.TagContent.EndsWith("/>"))
						{
							tagStack.Push(placeholderTag);
						}
					}
					else if (!placeholderTag.Definition.TagContent.EndsWith("/>"))
					{
						tagStack.Push(placeholderTag);
					}
				}
			}
			return doubleUnderlineStackingFixed;
		}

		public static void FixUpPlaceholderIds(Segment targetContainer, TagContainerV2 tagContainer)
		{
			var visitor = new FixUpPlaceholderIdsVisitorV2(tagContainer);
			targetContainer.AcceptVisitor(visitor);
		}

		private static string GenerateArtificalTagId()
		{
			// Guid.ToString gives the hyphenated 36-character form, so ids are "pm" followed by
			// that GUID text.
			return ArtificialIdPrefix + Guid.NewGuid().ToString();
		}
	}
}
