/*
 * SegmentItemsLookup specialised to content ranges, adding no members of its own.
 */
namespace Garletor.TranslationStudio.Editor.SpellChecker
{
	class SpellingErrorSegmentRanges : SegmentItemsLookup<Garletor.DesktopEditor.EditorApi.ContentRange>
	{
	}
}
