/*
 * Extension methods that give any ISegmentPair access to its project file and paragraph unit
 * properties. Each method works only when the pair is the ApiSegmentPair adaptor and then passes
 * the call on to it; any other implementation gets null.
 */
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal.Adaptors;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectAutomation.Core;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    public static class AutomationSegmentPairExtension
    {
        /// <summary>
        /// Get ProjectFile instance for the Segment Pair
        /// </summary>
        public static ProjectFile GetProjectFile(this ISegmentPair segmentPair)
        {
            var apiSegment = segmentPair as ApiSegmentPair;
            // A failed cast returns null instead of throwing, so callers must check the result for
            // null.
            if (apiSegment == null)
            {
                return null;
            }

            return apiSegment.GetProjectFile();
        }

        /// <summary>
        /// Get IParagraphUnitProperties for the Segment Pair
        /// </summary>
        public static IParagraphUnitProperties GetParagraphUnitProperties(this ISegmentPair segmentPair)
        {
            var apiSegment = segmentPair as ApiSegmentPair;
            // Same null rule as GetProjectFile.
            if (apiSegment == null)
            {
                return null;
            }

            return apiSegment.GetParagraphUnitProperties();
        }
    }
}
