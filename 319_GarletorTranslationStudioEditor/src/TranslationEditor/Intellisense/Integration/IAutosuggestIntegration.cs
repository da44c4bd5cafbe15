/*
 * Pairs a suggestion data provider with its autosuggest settings item.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense.Integration;

public interface IAutosuggestIntegration
{
		ISuggestionDataProvider Provider { get; set; }
		AutoSuggestItem Settings { get; set; }
}
