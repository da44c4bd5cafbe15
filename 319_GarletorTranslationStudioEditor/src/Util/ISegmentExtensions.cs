/*
 * Builds a segment cache key by concatenating its paragraph unit Id with the segment's own Id.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.Util;

internal static class ISegmentExtensions
{
	public static string GenerateCacheKey(this ISegment segment)
	{
		return segment.ParentParagraphUnit.Properties.ParagraphUnitId.Id + segment.Properties.Id.Id;
	}
}
