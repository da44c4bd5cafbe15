/*
 * Reports target-side tag pairs whose start or end tag is a ghost, with one message for each ghost
 * side. Process walks ProcessorHelper.TargetTagsList instead of the segments passed in, so that
 * shared list must already hold the current target's tags when it runs. The segments are only
 * forwarded to the reporter. Severity comes from settings.GhostTagErrorLevel, cast to ErrorLevel,
 * and every message is filed under "GhostTags".
 */
using Garletor.FileTypeSupport.Framework.Bilingual;

namespace Garletor.Verification.TagVerifier.Processors
{
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;

    internal class CheckGhostTags : ITagVerifierProcessors
    {
        /// <summary>
        /// 
        /// GhostTagStart: Ghost tag found at the start tag of the segment, report an error for this tag.  
        ///  
        /// GhostTagEnd: Ghost tag found at the end tag of the segment, report an error for this tag.  
        ///  
        /// </summary>
        public void Process(ITagVerifierMessageReporter messageReporter, Settings settings, ISegment sourceSegment, ISegment targetSegment)
        {
            foreach (var abstractMarkupData in ProcessorHelper.TargetTagsList)
            {
                // Formatting tags are skipped only when IgnoreFormattingTags is on; with it off,
                // every tag reaches the tag-pair test.
                if (!settings.IgnoreFormattingTags || !ProcessorHelper.IsFormatting(abstractMarkupData))
                {
                    // Placeholders and other non-pair items cast to null here and produce no
                    // message.
                    var tagPair = abstractMarkupData as TagPair;
                    if (tagPair != null)
                    {
                        if (tagPair.IsStartTagGhost || tagPair.IsEndTagGhost)
                        {
                            // One location generator serves both reports, so a pair with ghosts on
                            // both sides yields two separate messages.
                            var locationGen = new TextLocationGenerator(abstractMarkupData);
                            if (tagPair.IsStartTagGhost)
                            {
                                string errorMessagestart = string.Format(StringResources.E_GhostTagStart, tagPair.StartTagProperties.TagContent);
                                string errorMessagestart_Detailed  = string.Format(StringResources.E_GhostTagStart_Detailed , tagPair.StartTagProperties.TagContent);
                                messageReporter.ReportMessage(this,(ErrorLevel)settings.GhostTagErrorLevel, errorMessagestart, locationGen.StartOfItem, locationGen.AfterStartTag, "GhostTags", 
                                                              errorMessagestart_Detailed, sourceSegment, targetSegment);
                            }

                            if (tagPair.IsEndTagGhost)
                            {
                                string errorMessageEnd = string.Format(StringResources.E_GhostTagEnd, tagPair.EndTagProperties.TagContent);
                                string errorMessageEnd_Detailed = string.Format(StringResources.E_GhostTagEnd_Detailed, tagPair.EndTagProperties.TagContent);
                                messageReporter.ReportMessage(this, (ErrorLevel)settings.GhostTagErrorLevel, errorMessageEnd, locationGen.StartOfItem, locationGen.AfterStartTag, "GhostTags", errorMessageEnd_Detailed ,
                                                              sourceSegment, targetSegment);
                            }
                        }
                    }                    
                }
            }
        }
    }
}
