/*
 * SegmentItemsLookup specialised to text marks, adding no members of its own.
 */
namespace Garletor.TranslationStudio.Editor.SpellChecker
{
	class SpellingErrorSegmentTextMarks : SegmentItemsLookup<Garletor.DesktopEditor.EditorApi.ITextMark>
	{
	}
}
