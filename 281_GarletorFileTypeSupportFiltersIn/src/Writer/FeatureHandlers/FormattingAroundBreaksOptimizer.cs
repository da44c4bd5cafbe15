using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer.FeatureHandlers
{
    public static class FormattingAroundBreaksOptimizer
    {
        /// <summary>
        /// Breaks are usually surrounded with formatting start/end tags both of them with the same format.
        /// For example files plain output of file 001 looks like:
        /// <content><text>  3. </text><tagPair TagId="0" Type="open" CanCopy="yes" CanDelete="yes"/><tagPair TagId="0" Type="close" CanCopy="yes" CanDelete="yes"/><mark Type="Comment" MarkerId="MARKER1.0">
        ///     <tagPair TagId="0" Type="open" CanCopy="yes" CanDelete="yes"/>5<tagPair TagId="0" Type="close" CanCopy="yes" CanDelete="yes"/>
        ///    (check the formatting tag in front of 5 and the tag after 5)
        /// Target results of this method should be text with formatting but without break:
        /// <content><text>  3. </text><mark Type="Comment" MarkerId="MARKER1.0">
        ///     <tagPair TagId="0" Type="open" CanCopy="yes" CanDelete="yes"/>5<tagPair TagId="0" Type="close" CanCopy="yes" CanDelete="yes"/>
        /// The logic is to walk through the text and find all break tags and then find out if there is unnecessary formatting before and after the break.
        /// </summary>
        /// <param name="parts">The parts.</param>
        public static void ApplyFormattingAroundBreaks(IList<WriterPart> parts)
        {
            // Lists of five parts or fewer are left unchanged.
            if (parts.Count > 5)
            {
                // Each pass removes one pair and the list changes, so the scan restarts until a
                // pass finds nothing.
                do
                {
                } while (OptimizeFormattingAroundBreakTags(parts));
            }
        }

        private static bool OptimizeFormattingAroundBreakTags(IList<WriterPart> parts)
        {
            // Starts at index 3, so no break in the first three parts is checked.
            for (var i = 3; i < parts.Count; i++)
            {
                if (parts[i].TagType == TagType.StructureTag)
                {
                    var openedFormattingPosition = GetFirstOpenedFormattingAfterBreak(parts, i);
                    if (openedFormattingPosition != -1)
                    {
                        var closedFormattingPosition = GetClosedFormattingBeforeStructureTag(parts, i, openedFormattingPosition);
                        if (closedFormattingPosition != -1)
                        {
                            // The opening tag is removed first because it comes after the closing
                            // tag; removing it does not shift the lower index.
                            parts.RemoveAt(openedFormattingPosition);
                            parts.RemoveAt(closedFormattingPosition);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private static int GetFirstOpenedFormattingAfterBreak(IList<WriterPart> parts, int structureTagPosition)
        {
            for (var i = structureTagPosition + 1; i < parts.Count; i++)
            {
                if (parts[i].TagType == TagType.StructureTag)
                {
                    break;
                }

                // Only the part right after the break is checked; any other kind of part ends the
                // search.
                if (parts[i].TagType == TagType.TagPairStart && parts[i].TagID == FilterTagsEnum.FormattingStart)
                {
                    return i;
                }

                return -1;
            }

            return -1;
        }

        private static int GetClosedFormattingBeforeStructureTag(IList<WriterPart> parts, int structureTagPosition, int openedFormattingPosition)
        {
            var openedFormatting = parts[openedFormattingPosition].Formatting;
            for (var i = structureTagPosition - 1; i >= 0; i--)
            {
                if (parts[i].TagType == TagType.StructureTag)
                {
                    break;
                }

                if (parts[i].TagType == TagType.TagPairEnd && parts[i].TagID == FilterTagsEnum.FormattingEnd)
                {
                    // Walks back from the closing tag and counts nested pairs until the matching
                    // opening tag is found, then compares its formatting.
                    var testLevelPair = 1;
                    var j = i - 1;
                    for (; j >= 0; j--)
                    {
                        if (parts[j].TagType == TagType.TagPairEnd)
                        {
                            testLevelPair += 1;
                        }
                        else if (parts[j].TagType == TagType.TagPairStart)
                        {
                            testLevelPair -= 1;
                        }

                        if (testLevelPair == 0)
                        {
                            break;
                        }
                    }

                    // If no matching opening tag is found, j ends at -1 and this index throws.
                    if (parts[j].Formatting.Equals(openedFormatting))
                    {
                        return i;
                    }
                }

                // Only the part right before the break is checked; the pair is merged only if its
                // formatting equals the one opened after the break.
                return -1;
            }

            return -1;
        }
    }
}
