/*
 * Makes the OpenAI provider available as an AI companion to the host. The registered factory
 * builds a companion from the shared configuration manager singleton on each GetAICompanion call.
 * The companion passes settings and dialog requests to its settings service and searches to its
 * search service. Only the newest search stays live: starting a search resolves any earlier
 * pending task with null instead of its real result.
 */
using OpenAI.Provider.Interfaces;
using OpenAI.Provider.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace OpenAI.Provider.AICompanion
{
    [AICompanionFactory(Id = "OpenAICompanionFactory")]
    class OpenAICompanionFactory : IAICompanionFactory
    {
        public IAICompanion GetAICompanion()
        {
            IConfigurationManager configManager = OpenAIConfigurationManagerSingletonFactory.Instance;

            return new OpenAICompanion(configManager);
        }
    }

    internal partial class OpenAICompanion : IAICompanion
    {
        private readonly IConfigurationManager _configurationManager;
        private readonly IAIAssistantSettingsService _settingsService;
        private readonly IAIAssistantSearchService _searchService;

        /// <summary>
        /// Task source of the newest search. SearchAsync swaps it atomically, and
        /// PerformSearchAsync compares against it to decide whether a finished search may still
        /// report.
        /// </summary>
        private TaskCompletionSource<AISearchResult> _currentTcs;

        AISettings IAICompanion.Settings => _settingsService.CurrentSettings;

        string IAICompanion.Name { get; set; }


        public Task<AISearchResult> SearchAsync(AISearchParams searchParams)
        {
            var tcs = new TaskCompletionSource<AISearchResult>();
            // The swap happens before the work starts. Example: call A, then call B; A's task
            // resolves with null at once, and when A's service call later returns, the check below
            // drops its result.
            var oldTcs = Interlocked.Exchange(ref _currentTcs, tcs);
            oldTcs?.TrySetResult(null); // Complete the old task with null result

            _ = PerformSearchAsync(searchParams, tcs); // Don't await here
            return tcs.Task;
        }

        private async Task PerformSearchAsync(AISearchParams searchParams, TaskCompletionSource<AISearchResult> tcs)
        {
            try
            {
                var result = await _searchService.SearchAsync(searchParams);

                // Only the current search completes its task. A superseded search was already
                // resolved with null by SearchAsync, so its result or exception is discarded.
                if (Volatile.Read(ref _currentTcs) == tcs)
                    tcs.TrySetResult(result);
            }
            catch (Exception ex)
            {
                if (Volatile.Read(ref _currentTcs) == tcs)
                    tcs.TrySetException(ex);
            }
        }

        public bool DisplaySettingsControl(IWin32Window owner, AISettingsDialogParams dialogParams)
        {
            return _settingsService.DisplaySettings(dialogParams);
        }
    }
}
