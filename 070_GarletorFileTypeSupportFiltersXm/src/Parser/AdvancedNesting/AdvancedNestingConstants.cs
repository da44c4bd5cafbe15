/*
 * Reads a tag pair's Interrupted metadata and tells its Start, InBetween and End values apart; a
 * pair whose value is none of these three is treated as not interrupted.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.AdvancedNesting
{
    static class AdvancedNestingConstants
    {
        public const string InterruptedCloneMetaKey = "Interrupted";
        public const string InterruptedStartMetaValue = "Start";
        public const string InterruptedInBetweenMetaValue = "InBetween";
        public const string InterruptedEndMetaValue = "End";

        /// <summary>
        /// True unless the value is InBetween or End, so Start and any other value pass.
        /// </summary>
        public static bool IsOriginalOrNotInterrupted(ITagPair tagPair)
        {
            var meta = tagPair.TagProperties.GetMetaData(InterruptedCloneMetaKey);
            return meta != InterruptedInBetweenMetaValue && meta != InterruptedEndMetaValue; 
        }

        /// <summary>
        /// True unless the value is InBetween or Start, so End and any other value pass.
        /// </summary>
        public static bool IsEndCloneOrNotInterrupted(ITagPair tagPair)
        {
            var meta = tagPair.TagProperties.GetMetaData(InterruptedCloneMetaKey);
            return meta != InterruptedInBetweenMetaValue && meta != InterruptedStartMetaValue;
        }
    }
}
