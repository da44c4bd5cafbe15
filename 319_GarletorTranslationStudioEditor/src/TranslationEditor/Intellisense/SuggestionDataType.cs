/*
 * Kinds of suggestion content, from plain text to tags and locked content.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

public enum SuggestionDataType
{
		TextOnly,
		StartTag,
		EndTag,
		TagPair,
		PlaceholderTag,
		ListExtensionNode,
		DocumentToken,
		LockedContent
}
