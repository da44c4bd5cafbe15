/*
 * Three suggestion modes: normal, tag and term.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

public enum SuggestionMode
{
		Normal,
		Tag,
		Term
}
