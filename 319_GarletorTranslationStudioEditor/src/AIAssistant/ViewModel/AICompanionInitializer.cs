/*
 * Fills the assistant view model with one companion view model for each AI provider that the
 * companion manager reports, and builds each one from the same shared services passed into this
 * class. After adding them it selects the first companion in the collection. When the manager
 * reports no providers, it only sets the no-companion flag. It adds to the existing collection
 * without clearing it, and the view part calls it once, before it first builds its view.
 */
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.TranslationResourcesApi.AICompanion;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.AIAssistant.Bilingual;
using Garletor.TranslationStudio.Editor.AIAssistant.Search;
using Garletor.TranslationStudio.Editor.AIAssistant.Telemetry;

namespace Garletor.TranslationStudio.Editor.AIAssistant.ViewModel
{
    public class AICompanionInitializer : IAICompanionInitializer
    {
        private readonly IAICompanionManager _aiCompanionManager;
        private readonly IAISearcher _searcher;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IEditorService _editorService;
        private readonly IStudio _studio;
        private readonly IAIShortcutNavigationBridge _navigationBridge;
        private readonly IClipboardWrapper _clipboard;
        private readonly IEditorPreferences _editorPreferences;
        private readonly ISearchResultsDrawer _searchResultsDrawer;
        private readonly IAIAssistantTelemetry _aiTelemetry;
        private readonly IBilingualHelper _bilingualHelper;

        /// <summary>
        /// Only stores the services; the companion manager is not asked for providers until
        /// InitCompanions runs.
        /// </summary>
        public AICompanionInitializer(
            IAISearcher searcher,
            ILoggerFactory loggerFactory,
            IEditorService editorService,
            IStudio studio,
            IAIShortcutNavigationBridge navigationBridge,
            IClipboardWrapper clipboard,
            IEditorPreferences editorPreferences,
            ISearchResultsDrawer searchResultsDrawer,
            IAIAssistantTelemetry aiTelemetry,
            IBilingualHelper bilingualHelper,
            IAICompanionManager aiCompanionManager)
        {
            _searcher = searcher;
            _loggerFactory = loggerFactory;
            _editorService = editorService;
            _studio = studio;
            _navigationBridge = navigationBridge;
            _clipboard = clipboard;
            _editorPreferences = editorPreferences;
            _searchResultsDrawer = searchResultsDrawer;
            _aiTelemetry = aiTelemetry;
            _bilingualHelper = bilingualHelper;
            _aiCompanionManager = aiCompanionManager;
        }

        public void InitCompanions(IAIAssistantViewModel aiAssistantViewModel)
        {
            // Fetched on each call. The result is enumerated twice: once by Any and once by the
            // loop.
            var aiServices = _aiCompanionManager.GetAICompanions();

            if (aiServices.Any())
            {
                foreach (var aiProvider in aiServices)
                {
                    // Every companion receives the same service instances, including the shared
                    // navigation bridge; the bridge's ActiveCompanion property decides which
                    // companion it acts on, not this code.
                    var companionViewModel = new AICompanionViewModel(_searcher, _loggerFactory, _editorService,
                        _studio, _navigationBridge, _clipboard, _editorPreferences, _searchResultsDrawer, _aiTelemetry,
                        _bilingualHelper);
                    // The provider is given after construction, so the view model is complete only
                    // after this call.
                    companionViewModel.SetAIProvider(aiProvider);
                    aiAssistantViewModel.CompanionsViewModels.Add(companionViewModel);
                }

                // Picks the collection's first entry, which is the first provider only if the
                // collection started empty. This choice is the companion that apply, copy and
                // segment-change refreshes act on.
                aiAssistantViewModel.SelectedViewModel = aiAssistantViewModel.CompanionsViewModels.FirstOrDefault();
            }
            else
            {
                // Nothing is added or selected in this case, so SelectedViewModel stays as it was.
                aiAssistantViewModel.NoCompanionAvailable = true;
            }
        }
    }
}
