/*
 * Builds string keys for a segment from its paragraph unit id and segment id.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.Util
{
    internal static class SegmentExtensions
    {
        public static string GenerateCacheKey(this ISegment segment)
        {
            // The ids are joined with no separator, unlike the log key. A missing parent or
            // properties leaves the paragraph part empty.
            return $"{segment.ParentParagraphUnit?.Properties?.ParagraphUnitId.Id}{segment.Properties.Id.Id}";
        }

        public static string GenerateLogKey(this ISegment segment)
        {
            return $"{segment.ParentParagraphUnit?.Properties?.ParagraphUnitId.Id}/{segment.Properties.Id.Id}";
        }
    }
}
