/*
 * Finds the WinForms viewer for a terminology provider by its URI and initializes it with a source
 * and target culture, then copies the termbase provider's selected entry into it. Both the lookup
 * and the initialization run on thread-pool threads, and ConfigureAwait(false) means later steps
 * may also run off the calling thread. Each culture is mapped first through the project's language
 * indexes and, if that fails, by matching the neutral two-letter ISO name. A static lock around
 * the initialized check keeps a viewer from being initialized twice by concurrent calls.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
    class TerminologyProviderViewerInitializer : ITerminologyProviderViewerInitializer
    {
        /// <summary>
        /// Static, so one lock serializes the check-then-initialize step for every viewer across
        /// all instances.
        /// </summary>
        private static readonly object _syncObject = new object();

        public async Task<ITerminologyProviderViewerWinFormsUI> InitializeTermbaseViewerAsync(
            ITerminologyProvider terminologyProvider,
            IProjectTermbaseConfiguration termbaseConfiguration,
            ITermbaseProvider termbaseProvider,
            Language sourceLanguage , 
            Language targetLanguage, 
            CancellationToken cancellationToken)
        {
            // Cancellation before the lookup yields null, while later cancellation still returns
            // the viewer, which stays uninitialized.
            if (cancellationToken.IsCancellationRequested) return null;
          
            ITerminologyProviderViewerWinFormsUI terminologyProviderViewer = null;
            if (terminologyProvider != null)
            {
                // The provider lookup is pushed to the thread pool. A null provider or an unknown
                // URI leaves the viewer null, and null is returned.
                terminologyProviderViewer = await Task.Run(() => 
                    TerminologyProviderManager.Instance.GetTerminologyProviderViewerWinFormsUI(terminologyProvider.Uri)).ConfigureAwait(false);
            }

            if (terminologyProviderViewer != null)
            {
                await InitializeAsync(terminologyProvider, terminologyProviderViewer, termbaseConfiguration, termbaseProvider, 
                    sourceLanguage, targetLanguage, cancellationToken).ConfigureAwait(false);
            }
            // The viewer is returned even when Initialize skipped it because of cancellation, an
            // uninitialized provider or an unmapped culture.
            return terminologyProviderViewer;
        }

        private static async Task InitializeAsync(ITerminologyProvider terminologyProvider, 
            ITerminologyProviderViewerWinFormsUI terminologyProviderViewer,
            IProjectTermbaseConfiguration termbaseConfiguration, ITermbaseProvider termbaseProvider,
            Language sourceLanguage, Language targetLanguage, CancellationToken cancellationToken)
        {
            await Task.Run(() => 
                Initialize(terminologyProvider, terminologyProviderViewer, termbaseConfiguration, 
                    sourceLanguage, targetLanguage, cancellationToken)).ConfigureAwait(false);

            // Runs after Initialize has finished and sets the selected entry even if the viewer
            // was not initialized.
            if (termbaseProvider?.SelectedTerm?.Entry != null)
            {
                terminologyProviderViewer.SelectedTerm = (termbaseProvider?.SelectedTerm)?.Entry;
            }
        }

        private static void Initialize(ITerminologyProvider terminologyProvider,
            ITerminologyProviderViewerWinFormsUI terminologyProviderViewer,
            IProjectTermbaseConfiguration termbaseConfiguration,
            Language sourceLanguage, Language targetLanguage, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested) return;

            // prevent any attempt of initializing not initialized Terminology provider
            if (terminologyProvider != null && !terminologyProvider.IsInitialized) return;
           
            // try to get it from project termbase language indexes attributes
            var sourceCulture = GetMappedCultureByLanguageIndex(terminologyProvider, termbaseConfiguration, sourceLanguage);
            // Each language falls back on its own. For example, the source may map through an
            // index while the target maps by ISO name.
            var targetCulture = GetMappedCultureByLanguageIndex(terminologyProvider, termbaseConfiguration, targetLanguage);
            if (sourceCulture == null)
            {
                // try to find by neutral iso2 name
                sourceCulture = GetMappedCultureByNeutralIso(terminologyProvider, sourceLanguage);
            }
            if (targetCulture == null)
            {
                targetCulture = GetMappedCultureByNeutralIso(terminologyProvider, targetLanguage);
            }

            // Both cultures are required. If either remains null, the viewer is left uninitialized
            // with no error.
            if (sourceCulture != null && targetCulture != null)
            {
                lock (_syncObject)
                {
                    // prevent and Viewer re-initialization
                    if (terminologyProviderViewer.Initialized) return;
                    // Calling Initialize inside the lock means two concurrent callers cannot both
                    // pass the Initialized check for the same viewer.
                    terminologyProviderViewer.Initialize(terminologyProvider, sourceCulture, targetCulture);
                }
            }
        }

        private static CultureCode GetMappedCultureByNeutralIso(ITerminologyProvider terminologyProvider, Language language)
        {
            var languages = terminologyProvider.GetLanguages();
            // A language whose culture is de-DE gives "de", which matches the first termbase
            // language whose region-neutral locale name is "de" in any case, such as de-AT if it
            // is listed first.
            var tbLanguage = languages.FirstOrDefault(item => item.Locale.RegionNeutralName.Equals(language.CultureInfo.TwoLetterISOLanguageName, System.StringComparison.InvariantCultureIgnoreCase));
            return tbLanguage?.Locale;
        }

        private static CultureCode GetMappedCultureByLanguageIndex(ITerminologyProvider terminologyProvider, 
            IProjectTermbaseConfiguration termbaseConfiguration, Language language)
        {
            var indexes = termbaseConfiguration.LanguageIndexes;
            // A null index list or no entry for the language gives null, so the ISO fallback is
            // tried.
            var index = indexes?.FirstOrDefault(item => item.Language.Equals(language));
            if (index?.TermbaseIndex == null) return null;

            var languages = terminologyProvider.GetLanguages();
            // The termbase language is matched to the index by exact, case-sensitive name
            // equality. When no name matches, null is returned.
            var tbLanguage = languages.FirstOrDefault(item => item.Name == index.TermbaseIndex.Name);

            return tbLanguage?.Locale;
        }
    }

}
