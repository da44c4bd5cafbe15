/*
 * Chooses which segment navigation moves to next, or whether it stays on the current one.
 */
namespace Garletor.TranslationStudio.Api
{
	public enum SegmentNavigationFilter
	{
		NextUnconfirmedSegment,
		NextSegment,
		NextTranslateToFuzzySegment,
		RemainOnCurrentSegment,
	}
}
