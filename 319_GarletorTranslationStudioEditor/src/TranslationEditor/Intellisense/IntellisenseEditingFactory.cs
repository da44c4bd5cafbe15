/*
 * Builds the intellisense editing object for a side-by-side editing view. It combines the
 * preferences, action service and logger factory held since construction with a suggestion data
 * provider and an editor service looked up from the plugin manager when each object is created.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    class IntellisenseEditingFactory : IIntellisenseEditingFactory
    {
        private readonly IEditorPreferences _editorPreferences;
        private readonly IActionService _actionService;
        private readonly IIntellisensePreferenceGeneral _generalPreference;
        private readonly IIntellisensePreferenceTermbase _termbasePreference;
        private readonly ILoggerFactory _loggerFactory;

        public IntellisenseEditingFactory
        (
            IEditorPreferences editorPreferences,
            IActionService actionService,
            IIntellisensePreferenceGeneral generalPreference,
            IIntellisensePreferenceTermbase termbasePreference,
            ILoggerFactory loggerFactory
        )
        {
            // Dependencies are stored exactly as given, with no null checks, and are shared by
            // every object this factory creates.
            _editorPreferences = editorPreferences;
            _actionService = actionService;
            _generalPreference = generalPreference;
            _termbasePreference = termbasePreference;
            _loggerFactory = loggerFactory;
        }


        /// <summary>
        /// Each call constructs a new IntellisenseEditing for the given view, using whatever the
        /// plugin manager returns for the two services at that moment rather than values captured
        /// earlier.
        /// </summary>
        public IIntellisenseEditing CreateIntellisenseEditing(ISideBySideDocumentEditingView view)
        {
            var suggestionDataProvider = StudioPluginManager.Resolve<ISuggestionDataProvider>();
            var editorService = StudioPluginManager.Resolve<IEditorService>();
            return new IntellisenseEditing(_editorPreferences, _generalPreference, _termbasePreference, _actionService, suggestionDataProvider, view, editorService, _loggerFactory);
        }
    }
}
