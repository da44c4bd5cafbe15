/*
 * Reports tags that were dropped from or added to a translation, using the source list, target
 * list and matched-pair dictionary that ProcessorHelper.GetTagDictionary fills, so that call must
 * run for the same segment pair before Process. Each pass walks one side's tags and skips
 * formatting pairs when set to ignore them. It then asks CompareTagsInDictionary to claim a
 * matched entry, and reports any tag that finds no entry left. The deleted and added checks are
 * switched on separately, and each keeps its own record of claimed entries.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using MatchedItem = Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.MatchedItem;
namespace Garletor.Verification.TagVerifier.Processors
{
    class CheckTagAdditionDeletion : ITagVerifierProcessors
    {
        public void Process(ITagVerifierMessageReporter messageReporter, Settings settings, ISegment sourceSegment, ISegment targetSegment)
        {
            if (settings.CheckForDeletedTags)
            {
                // Indexes of dictionary entries already claimed by a source tag in this pass, so
                // two equal source tags cannot both claim the same entry.
                var usedItems = new List<int>();
                foreach (IAbstractMarkupData sourceTag in ProcessorHelper.SourceTagsList)
                {
                    if (settings.IgnoreFormattingTags && ProcessorHelper.IsFormatting(sourceTag))
                    {
                        continue;
                    }
                    // The key side of each entry holds the source item; if an unclaimed entry has
                    // an equal tag, the tag was carried over and nothing is reported.
                    if (CompareTagsInDictionary(settings, usedItems, sourceTag, pair => pair.First.Item)) continue;

                    var locator = new TextLocationGenerator(sourceTag);
                    string tagDeletedMessage;
                    string messageDetails;
                    // Tag pairs name both start and end tag text, locked content gets a fixed
                    // message with no tag text, and anything else is treated as a placeholder.
                    if (sourceTag is ITagPair)
                    {
                        tagDeletedMessage = string.Format(StringResources.E_TagPairDeleted, locator.StartTagText + locator.EndTagText);
                        messageDetails = string.Format(StringResources.E_TagPairDeleted_Detailed, locator.StartTagText + locator.EndTagText);
                    }
                    else if (sourceTag is ILockedContent)
                    {
                        tagDeletedMessage = StringResources.E_LockedContentNotCopied;
                        messageDetails = StringResources.E_LockedContentNotCopied_Detailed;
                    }
                    else
                    {
                        tagDeletedMessage = string.Format(StringResources.E_TagDeleted, locator.PlaceholderTagText);
                        messageDetails = string.Format(StringResources.E_TagDeleted_Detailed, locator.PlaceholderTagText);
                    }
                    messageReporter.ReportMessage(this, (ErrorLevel)settings.DeletedTagsErrorLevel, tagDeletedMessage,
                        locator.StartOfItem, locator.EndOfItem, "TagsDeleted", messageDetails, sourceSegment, targetSegment);
                }
            }
            // When added-tag checking is off the method ends here; the braces below only form a
            // scope for the second pass.
            if (!settings.CheckForAddedTags) return;
            {
                // A fresh list, so entries claimed during the deleted-tag pass can be claimed
                // again when matching target tags.
                var usedItems = new List<int>();
                foreach (IAbstractMarkupData targetTag in ProcessorHelper.TargetTagsList)
                {
                    if (settings.IgnoreFormattingTags && ProcessorHelper.IsFormatting(targetTag))
                    {
                        continue;
                    }

                    // Matches against the value side, which holds the target items.
                    if (CompareTagsInDictionary(settings, usedItems, targetTag, pair => pair.Second.Item)) continue;

                    var locator = new TextLocationGenerator(targetTag);
                    string tagAddedMessage;
                    string messageDetails;
                    if (targetTag is ITagPair)
                    {
                        tagAddedMessage = string.Format(StringResources.E_TagPairAdded, locator.StartTagText + locator.EndTagText);
                        messageDetails = string.Format(StringResources.E_TagPairAdded_Detailed, locator.StartTagText + locator.EndTagText);
                        messageReporter.ReportMessage(this, (ErrorLevel)settings.AddedTagsErrorLevel, tagAddedMessage, locator.StartOfItem, locator.EndOfItem, "TagsAdded", messageDetails, sourceSegment, targetSegment);
                    }
                    else
                    {
                        if (targetTag is ILockedContent)
                        {
                            tagAddedMessage = StringResources.E_LockedContentExtra;
                            messageDetails = StringResources.E_LockedContentExtra_Detailed;
                        }
                        else
                        {
                            tagAddedMessage = string.Format(StringResources.E_TagAdded, locator.PlaceholderTagText);
                            messageDetails = string.Format(StringResources.E_TagAdded_Detailed, locator.PlaceholderTagText);
                        }
                        // Unlike the tag-pair branch, placeholders and locked content are reported
                        // together with the remove-tag suggestion.
                        messageReporter.ReportMessage(this, (ErrorLevel)settings.AddedTagsErrorLevel, tagAddedMessage, locator.StartOfItem, locator.EndOfItem, "TagsAdded",
                            messageDetails, StringResources.Suggestion_RemoveTag, sourceSegment, targetSegment);
                    }
                }
            }
        }

        /// <summary>
        /// Scans dictionary entries by index and claims the first one not yet in used whose chosen
        /// side equals tag, recording its index in used and returning true; it returns false when
        /// every entry is used or none match. Example: the source has two equal placeholders but
        /// only one was matched to the target, so the first claims index 0 and the second finds
        /// nothing and is reported as deleted.
        /// </summary>
        static bool CompareTagsInDictionary(Settings settings, List<int> used, IAbstractMarkupData tag, Func<Pair<MatchedItem, MatchedItem>, IAbstractMarkupData> getPairSide)
        {
            for (int i = 0; i < ProcessorHelper.TagsDictionary.Count; i++)
            {
                var pair = ProcessorHelper.GetMatchedPair(i);
                if (!used.Contains(i) && ProcessorHelper.CompareTags(settings, getPairSide(pair), tag))
                {
                    used.Add(i);
                    return true;
                }
            }
            return false;
        }
    }
}
