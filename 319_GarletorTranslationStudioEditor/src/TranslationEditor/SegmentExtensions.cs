/*
 * Extension predicates that classify a bilingual segment by its confirmation level, by whether it
 * lacks a real translation origin, and by whether its content would be empty once tracked
 * deletions are accepted.
 */
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	public static class SegmentExtensions
	{
		public static bool HasSegmentConfirmedStatus(this ISegment segment)
		{
			// A null segment or null Properties yields false rather than throwing, and only these
			// three levels count as confirmed.
			return segment != null && segment.Properties != null && 
			       (segment.Properties.ConfirmationLevel == ConfirmationLevel.ApprovedSignOff ||
			        segment.Properties.ConfirmationLevel == ConfirmationLevel.ApprovedTranslation ||
			        segment.Properties.ConfirmationLevel == ConfirmationLevel.Translated);
		}
        
		/// <summary>
		/// Expects a non-null segment with non-null Properties, since both are dereferenced without
		/// a check.
		/// </summary>
		public static bool IsSegmentOriginEmptyOrNotTranslated(this ISegment segment)
		{
            // These two states are for segments without origin in the target
			return segment.Properties.TranslationOrigin == null ||
			       segment.Properties.TranslationOrigin.OriginType == null ||
			       segment.Properties.TranslationOrigin.OriginType == "not-translated";
		}

		public static bool IsSegmentEmptyAfterAccepted(this ISegment segment)
		{
		    // True for an empty segment, or when every top-level item is a Delete revision marker,
		    // so accepting the deletions leaves nothing; any plain item or other marker type makes
		    // it false.
		    return segment.Count == 0 || segment.All(item => 
		        item is IRevisionMarker { Properties: { RevisionType: RevisionType.Delete } });
		}
	}
}
