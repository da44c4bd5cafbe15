using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense.Integration;
using Garletor.TranslationStudioAutomation.IntegrationApi.AutoSuggest;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal.Adaptors
{
    /// <summary>
    /// A plug-in's auto-suggest provider as one of the editor's suggestion data providers: the editing context handed
    /// to it as the public one, its text results handed back as suggestions (with its icon where a result has none).
    /// </summary>
    internal class InternalAutoSuggestProviderAdapter : ISuggestionDataProvider
    {
        private readonly AbstractAutoSuggestProvider _provider;

        public InternalAutoSuggestProviderAdapter(AbstractAutoSuggestProvider provider)
        {
            _provider = provider;
        }

        public bool IsEnabled => _provider.Settings.Enabled;

        public List<SuggestionData> GetSuggestionData(EditingContext context)
        {
            var results = ((ISuggestionProvider)_provider).GetSuggestions(context.ToPublic()) ?? Enumerable.Empty<AbstractAutoSuggestResult>();
            return results.Select(result =>
            {
                result.Icon = result.Icon ?? _provider.Icon;
                return result.ToInternal(context);
            }).ToList();
        }

        public void CalculateSuggestionData(ISideBySideDocumentEditingView view)
        {
        }

        public void Dispose()
        {
            _provider.Dispose();
        }
    }

    /// <summary>
    /// A plug-in's auto-suggest provider and its settings, as the editor lists them.
    /// </summary>
    internal class AutosuggestIntegration : IAutosuggestIntegration
    {
        public ISuggestionDataProvider Provider { get; set; }

        public AutoSuggestItem Settings { get; set; }
    }
}
