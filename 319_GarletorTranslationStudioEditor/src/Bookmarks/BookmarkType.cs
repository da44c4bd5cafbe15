/*
 * Manual bookmarks plus last-segment and last-worked-on-segment kinds, each scoped to the
 * document, the project or anywhere.
 */
namespace Garletor.TranslationStudio.Editor.Bookmarks
{
	public enum BookmarkType
	{
		Manual,
		LastSegmentInDocument,
		LastSegmentInProject,
		LastSegmentAnywhere,
		LastWorkedOnSegmentInDocument,
		LastWorkedOnSegmentInProject,
		LastWorkedOnSegmentAnywhere,
	}
}
