/*
 * Compares the whitespace around each tag matched between a source and a target segment, and
 * reports every position where the target adds or drops a space. Process iterates
 * ProcessorHelper.TagsDictionary, whose keys are source items and whose values are the matching
 * target items. For each side it builds a SpaceComparisonResult with GetSpaces, then passes only
 * the positions that differ to GetSpaceBefore, GetSpaceInside and GetSpaceAfter. Those three build
 * messages from the target item's text and locations. They report at the SpaceAroundTagsErrorLevel
 * severity under "TagSpacing", each with an add-space or remove-space suggestion.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Garletor.Verification.TagVerifier.Processors
{
    using Garletor.FileTypeSupport.Framework.Bilingual;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;
    using MatchedItem = Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.MatchedItem;
    using SpaceComparisonResult = Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.SpaceComparisonResult;

    internal class CheckSpacesAroundTags : ITagVerifierProcessors
    {        
        public  void Process(ITagVerifierMessageReporter messageReporter, Settings settings, ISegment sourceSegment, ISegment targetSegment)
        {
            // The spaces before and after the tag that is common to the source and target sequences should be the same +
            // when inserting a tag into a segment, you will encounter possible cases for which you might want to include or exclude surrounding spaces for the inserted tag:
            // The following cases will be reported as errors.
            //start tag
            //"{text} {tag}"     --  E1: "{text}{tag}"	    
            //"{text}{tag}"	     --  E2: "{text} {tag}"	
            //"{text}{tag}"      --  E3: "{text}{tag} "

            //Standalone tag. 
            //"{text} {tag} {text}"  --  E4: "{text} {tag}{text}"
            //"{text} {tag}{text}"   --  E5: "{text}{tag}{text}"
            //"{text}{tag}{text}"    --  E6: "{text} {tag}{text}"
            //"{text}{tag}{text}"	 --  E7: "{text}{tag} {text}"
            //end tag
            //"{text}{tag}"	         -- E8:"{text} {tag}"
            //"{text}{tag}"	         -- E9: "{text}{tag} "

            foreach (var itemPair in ProcessorHelper.TagsDictionary)
            {
                // Only the target item (Value) is tested for formatting; when IgnoreFormattingTags
                // is off, every matched pair is compared.
                if ((!settings.IgnoreFormattingTags) || (!ProcessorHelper.IsFormatting(itemPair.Value.Item)))
                {
                    // Key is searched in the source segment and Value in the target, so each item
                    // is located in its own segment's plain text; both plain texts are rebuilt for
                    // every pair.
                    var sourceSpaces = GetSpaces(sourceSegment, itemPair.Key.Item, ProcessorHelper.GetPlainText(sourceSegment), settings);
                    var targetSpaces = GetSpaces(targetSegment, itemPair.Value.Item, ProcessorHelper.GetPlainText(targetSegment), settings);

                    //Handle Space before
                    if (sourceSpaces.SpaceBefore != targetSpaces.SpaceBefore)
                    {
                        // The handlers run only on a mismatch, so exactly one of each handler's
                        // two branches can apply. The three checks are independent, so one tag can
                        // raise several messages.
                        GetSpaceBefore(messageReporter, itemPair, sourceSpaces, targetSpaces, settings, sourceSegment, targetSegment);
                    }

                    //Handle Space after start and before end
                    if (sourceSpaces.SpaceAfterStart != targetSpaces.SpaceAfterStart || sourceSpaces.SpaceBeforeEnd != targetSpaces.SpaceBeforeEnd)
                    {
                        // Inside spacing is reported only when the target item is a tag pair; a
                        // mismatch of the inside flags on any other target item is ignored.
                        if (itemPair.Value.Item is ITagPair)
                        {
                            GetSpaceInside(itemPair, sourceSpaces, targetSpaces, messageReporter, sourceSegment, targetSegment, settings);
                        }
                    }

                    //Handle Space after
                    if (sourceSpaces.SpaceAfter != targetSpaces.SpaceAfter)
                    {
                        GetSpaceAfter(itemPair, sourceSpaces, targetSpaces, messageReporter, sourceSegment, targetSegment, settings);
                    } 
                }
            }
        }

        /// <summary>
        /// Reports a space added or removed directly in front of the target item. An added space is
        /// marked as a range from GetStartSpaceLocationBeforeTag up to the item's start, with a
        /// remove-space suggestion. A removed space is a zero-width mark at StartOfItem, with an
        /// add-space suggestion. Tag pairs are named by start plus end tag text, placeholders by
        /// their own tag text.
        /// </summary>
        private void GetSpaceBefore(ITagVerifierMessageReporter messageReporter, KeyValuePair<MatchedItem, MatchedItem> itemPair, SpaceComparisonResult sourceSpaces, SpaceComparisonResult targetSpaces, Settings settings, ISegment sourceSegment, ISegment targetSegment)
        {
            bool sourceSpaceBefore = sourceSpaces.SpaceBefore;
            bool targetSpaceBefore = targetSpaces.SpaceBefore;
            // Locations and tag text come from the target item, since the messages point into the
            // target segment.
            var locationGen = new TextLocationGenerator(itemPair.Value.Item);
            if (!sourceSpaceBefore && targetSpaceBefore)
            {
                string errorMessage = string.Empty;
                string errorMessage_Detailed = string.Empty;
                //Error: Space before the tag is added that is not in the source sequence
                if (itemPair.Value.Item is ITagPair)
                {
                    errorMessage = string.Format(StringResources.E_SpaceBeforeTagPairAdded, locationGen.StartTagText + locationGen.EndTagText);
                    errorMessage_Detailed = string.Format(StringResources.E_SpaceBeforeTagPairAdded_Detailed, locationGen.StartTagText + locationGen.EndTagText);
                }
                else
                {
                    errorMessage = string.Format(StringResources.E_SpaceBeforeTagAdded, locationGen.PlaceholderTagText);
                    errorMessage_Detailed = string.Format(StringResources.E_SpaceBeforeTagAdded_Detailed, locationGen.PlaceholderTagText);
                }
                messageReporter.ReportMessage(this, (ErrorLevel)settings.SpaceAroundTagsErrorLevel, errorMessage, locationGen.GetStartSpaceLocationBeforeTag(), locationGen.StartOfItem,
                                              "TagSpacing", errorMessage_Detailed, StringResources.Suggestion_RemoveSpace, sourceSegment, targetSegment);
            }

            // Both ifs are evaluated, but Process calls this only when the two flags differ, so
            // exactly one of them matches.
            if (sourceSpaceBefore && !targetSpaceBefore)
            {
                string errorMessage = string.Empty;
                string errorMessage_Detailed = string.Empty;
                //Error: Space before the tag that exists in the source sequence has been removed from the target sequence.
                if (itemPair.Value.Item is ITagPair)
                {
                    errorMessage = string.Format(StringResources.E_SpaceBeforeTagPairRemoved, locationGen.StartTagText + locationGen.EndTagText);
                    errorMessage_Detailed = string.Format(StringResources.E_SpaceBeforeTagPairRemoved_Detailed, locationGen.StartTagText + locationGen.EndTagText);
                }
                else
                {
                    errorMessage = string.Format(StringResources.E_SpaceBeforeTagRemoved, locationGen.PlaceholderTagText);
                    errorMessage_Detailed = string.Format(StringResources.E_SpaceBeforeTagRemoved_Detailed, locationGen.PlaceholderTagText);
                }
                messageReporter.ReportMessage(this, (ErrorLevel)settings.SpaceAroundTagsErrorLevel, errorMessage, locationGen.StartOfItem, locationGen.StartOfItem,
                                              "TagSpacing", errorMessage_Detailed, StringResources.Suggestion_AddSpace, sourceSegment, targetSegment);
            }
        }

        /// <summary>
        /// Locates the item with a fresh TagOffsetLocator and inspects single characters of
        /// segmentPlainText around the returned offsets. StartOffset is treated as the item's first
        /// index and EndOffset as one past its last. If the item is not found, the result is
        /// returned exactly as constructed.
        /// </summary>
        private SpaceComparisonResult GetSpaces(ISegment segment, IAbstractMarkupData itemToCheck, string segmentPlainText, Settings settings)
        {
            SpaceComparisonResult spaceResult= new SpaceComparisonResult();
            // U+00A0 counts as a space only when TreatNonBreakingSpaceAsSpace is set (the view
            // model's CheckIgnoreDifference); otherwise only U+0020 matches.
            Regex regexPattern = settings.TreatNonBreakingSpaceAsSpace ? new Regex(@"\u0020|\u00A0") : new Regex(@"\u0020");
            var _tagOffsetLocator = new TagOffsetLocator();
            _tagOffsetLocator.FindItem(segment, itemToCheck);
            if (_tagOffsetLocator.ItemIsFound)
            {
                // The StartOffset > 0 guard keeps an item at the very start of the text from
                // reading index -1; such an item gets no space before it.
                if ((_tagOffsetLocator.StartOffset > 0) && (regexPattern.Match(segmentPlainText.Substring(_tagOffsetLocator.StartOffset - 1, 1)).Success))
                {
                    spaceResult.SpaceBefore = true;
                }
                // An item that ends the text has nothing after it, so EndOffset equal to Length
                // means no space after instead of a read past the end.
                if (_tagOffsetLocator.EndOffset == segmentPlainText.Length)
                {                                  
                    spaceResult.SpaceAfter = false;

                }
                else if (regexPattern.Match(segmentPlainText.Substring(_tagOffsetLocator.EndOffset, 1)).Success)
                {
                    spaceResult.SpaceAfter = true;
                }

                // For a pair, the character right after the start tag and the one right before the
                // end tag are tested. Example: StartOffset 2 with a 3-character start tag reads
                // index 5 for SpaceAfterStart; EndOffset 11 with a 4-character end tag reads index
                // 11 - (4 + 1) = 6 for SpaceBeforeEnd.
                var tagPair = itemToCheck as ITagPair;
                if (tagPair != null)
                {
                    if (regexPattern.Match(segmentPlainText.Substring(_tagOffsetLocator.StartOffset + tagPair.StartTagProperties.TagContent.Length, 1)).Success)
                    {
                        spaceResult.SpaceAfterStart = true;
                    }
                    if (regexPattern.Match(segmentPlainText.Substring(_tagOffsetLocator.EndOffset - (tagPair.EndTagProperties.TagContent.Length + 1), 1)).Success)
                    {
                        spaceResult.SpaceBeforeEnd = true;
                    }
                }
            }
            return spaceResult;
        }

        /// <summary>
        /// Mirrors GetSpaceBefore for the position just after the target item. An added space spans
        /// EndOfItem to GetEndSpaceLocationAfterTag with a remove-space suggestion; a removed space
        /// is a zero-width mark at EndOfItem with an add-space suggestion.
        /// </summary>
        private void GetSpaceAfter(KeyValuePair<MatchedItem, MatchedItem> itemPair, SpaceComparisonResult sourceSpaces, SpaceComparisonResult targetSpaces, ITagVerifierMessageReporter messageReporter, ISegment sourceSegment, ISegment targetSegment, Settings settings)
        {
            bool sourceSpaceAfter = sourceSpaces.SpaceAfter;
            bool targetSpaceAfter = targetSpaces.SpaceAfter;
            var locationGen = new TextLocationGenerator(itemPair.Value.Item);
            if (!sourceSpaceAfter && targetSpaceAfter)
            {
                string errorMessage    = string.Empty;
                string errorMessage_Detailed = string.Empty;
                if ((itemPair.Value.Item is ITagPair))
                {
                    errorMessage = string.Format(StringResources.E_SpaceAfterTagPairAdded, locationGen.StartTagText + locationGen.EndTagText);
                    errorMessage_Detailed = string.Format(StringResources.E_SpaceAfterTagPairAdded_Detailed, locationGen.StartTagText + locationGen.EndTagText);
                }
                else
                {
                    errorMessage = StringResources.E_SpaceAfterTagAdded;
                    errorMessage_Detailed = string.Format(StringResources.E_SpaceAfterTagAdded_Detailed, locationGen.PlaceholderTagText);
                }
                messageReporter.ReportMessage(this, (ErrorLevel)settings.SpaceAroundTagsErrorLevel, errorMessage, locationGen.EndOfItem, locationGen.GetEndSpaceLocationAfterTag(),
                                              "TagSpacing", errorMessage_Detailed, StringResources.Suggestion_RemoveSpace, sourceSegment, targetSegment);
            }
            if (sourceSpaceAfter && !targetSpaceAfter)
            {
                string errorMessage = string.Empty;
                string errorMessage_Detailed = string.Empty;
                if ((itemPair.Value.Item is ITagPair))
                {
                    errorMessage = string.Format(StringResources.E_SpaceAfterTagPairRemoved, locationGen.StartTagText + locationGen.EndTagText);
                    errorMessage_Detailed = string.Format(StringResources.E_SpaceAfterTagPairRemoved_Detailed, locationGen.StartTagText + locationGen.EndTagText);
                }
                else
                {
                    errorMessage = string.Format(StringResources.E_SpaceAfterTagRemoved, locationGen.PlaceholderTagText);
                    errorMessage_Detailed = string.Format(StringResources.E_SpaceAfterTagRemoved_Detailed, locationGen.PlaceholderTagText);
                }
                messageReporter.ReportMessage(this, (ErrorLevel)settings.SpaceAroundTagsErrorLevel, errorMessage, locationGen.EndOfItem, locationGen.EndOfItem, "TagSpacing",
                                              errorMessage_Detailed, StringResources.Suggestion_AddSpace, sourceSegment, targetSegment);
            }
        }

        /// <summary>
        /// Reports spacing changes inside a tag pair, just after the start tag and just before the
        /// end tag. The two positions are checked independently, because Process calls this when
        /// either one differs. A call can therefore produce zero, one or two messages, and a
        /// position whose flags are equal is skipped.
        /// </summary>
        private void GetSpaceInside(KeyValuePair<MatchedItem, MatchedItem> itemPair, SpaceComparisonResult sourceSpaces, SpaceComparisonResult targetSpaces, ITagVerifierMessageReporter messageReporter, ISegment sourceSegment, ISegment targetSegment, Settings settings)
        {
            var locationGen = new TextLocationGenerator(itemPair.Value.Item);

            bool sourceSpaceAfterStartTag = sourceSpaces.SpaceAfterStart;
            bool targetSpaceAfterStartTag = targetSpaces.SpaceAfterStart;
            if (targetSpaceAfterStartTag && !sourceSpaceAfterStartTag)
            {
                string errorMessage = string.Format(StringResources.E_SpaceAfterStartTagAdded, locationGen.StartTagText);
                string errorMessage_Detailed = string.Format(StringResources.E_SpaceAfterStartTagAdded_Detailed, locationGen.StartTagText);
                // An added space after the start tag spans AfterStartTag to
                // GetEndSpaceLocationAfterStartTag; the removed case below marks the empty
                // position at AfterStartTag.
                messageReporter.ReportMessage(this, (ErrorLevel)settings.SpaceAroundTagsErrorLevel, errorMessage, locationGen.AfterStartTag, locationGen.GetEndSpaceLocationAfterStartTag(),
                                              "TagSpacing", errorMessage_Detailed, StringResources.Suggestion_RemoveSpace, sourceSegment, targetSegment);
            }
            if (!targetSpaceAfterStartTag && sourceSpaceAfterStartTag)
            {
                string errorMessage = string.Format(StringResources.E_SpaceAfterStartTagRemoved, locationGen.StartTagText);
                string errorMessage_Detailed = string.Format(StringResources.E_SpaceAfterStartTagRemoved_Detailed, locationGen.StartTagText);
                messageReporter.ReportMessage(this, (ErrorLevel)settings.SpaceAroundTagsErrorLevel, errorMessage, locationGen.AfterStartTag, locationGen.AfterStartTag, "TagSpacing",
                                              errorMessage_Detailed, StringResources.Suggestion_AddSpace, sourceSegment, targetSegment);
            }

            bool sourceSpaceBeforeEndTag = sourceSpaces.SpaceBeforeEnd;
            bool targetSpaceBeforeEndTag = targetSpaces.SpaceBeforeEnd;
            if (targetSpaceBeforeEndTag && !sourceSpaceBeforeEndTag)
            {
                string errorMessage = string.Format(StringResources.E_SpaceBeforeEndTagAdded, locationGen.EndTagText);
                string errorMessage_Detailed = string.Format(StringResources.E_SpaceBeforeEndTagAdded_Detailed, locationGen.EndTagText);
                // An added space before the end tag spans GetStartSpaceLocationBeforeEndTag to
                // BeforeEndTag; the removed case below is marked at BeforeEndTag.
                messageReporter.ReportMessage(this, (ErrorLevel)settings.SpaceAroundTagsErrorLevel, errorMessage, locationGen.GetStartSpaceLocationBeforeEndTag(), locationGen.BeforeEndTag,
                                              "TagSpacing", errorMessage_Detailed, StringResources.Suggestion_RemoveSpace,  sourceSegment, targetSegment);
            }
            if (!targetSpaceBeforeEndTag && sourceSpaceBeforeEndTag)
            {
                string errorMessage = string.Format(StringResources.E_SpaceBeforeEndTagRemoved, locationGen.EndTagText);
                string errorMessage_Detailed = string.Format(StringResources.E_SpaceBeforeEndTagRemoved_Detailed, locationGen.EndTagText);
                messageReporter.ReportMessage(this, (ErrorLevel)settings.SpaceAroundTagsErrorLevel, errorMessage, locationGen.BeforeEndTag, locationGen.BeforeEndTag, "TagSpacing",
                                              errorMessage_Detailed, StringResources.Suggestion_AddSpace, sourceSegment, targetSegment);
            }
        }
    }
}
