namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// A suggestion data provider of the editor's own (auto-text, AutoSuggest dictionaries, termbases, memories), as
    /// opposed to those the plug-ins add.
    /// </summary>
    public interface IBuiltInAutoSuggestProvider : ISuggestionDataProvider
    {
    }
}
