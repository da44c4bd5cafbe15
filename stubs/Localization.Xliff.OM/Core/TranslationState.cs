// Stand-in for Localization.Xliff.OM.Core.TranslationState (XLIFF 2.0 object model): the state of a segment. Besides
// XLIFF's four states it has the review states the filter maps its confirmation levels to; the writer spells each as
// its name with a small first letter ("needsReview").
namespace Localization.Xliff.OM.Core
{
	public enum TranslationState
	{
		Initial,
		Translated,
		Reviewed,
		Final,
		NeedsReview,
		ReviewRejectedChanges
	}
}
