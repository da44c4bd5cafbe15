/*
 * Keeps one shared manager that builds terminology providers and viewer UIs on demand and caches
 * them by the Uri's string form. Candidates come from plugins resolved through
 * StudioPluginManager, followed by extra public ones from the injected builder. The two caches
 * share one lock. Termbase creation reports every outcome as an OperationResult. Disposal disposes
 * and clears only the cached providers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.TranslationResourcesApi.TB.Exceptions;

namespace Garletor.TranslationResourcesApi.TB
{
    public class TerminologyProviderManager : ITerminologyProviderManager, IDisposable
    {
        private readonly ITerminologyProviderBuilder _terminologyProviderBuilder;

        private static ITerminologyProviderManager _instance;

        /// <summary>
        /// Created lazily on first read, because the private constructor leaves this property as
        /// the only way to get an instance.
        /// </summary>
        public static ITerminologyProviderManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TerminologyProviderManager(StudioPluginManager.Resolve<ITerminologyProviderBuilder>());
                }
                return _instance;
            }
        }

        /// <summary>
        /// Keyed by uri.ToString(), so two Uri objects with the same string form share one
        /// provider.
        /// </summary>
        private readonly Dictionary<string, ITerminologyProvider> _terminologyProviders = new Dictionary<string, ITerminologyProvider>();
        private readonly Dictionary<string, ITerminologyProviderViewerWinFormsUI> _terminologyProviderViewerWinFormsUis = new Dictionary<string, ITerminologyProviderViewerWinFormsUI>();
        /// <summary>
        /// Guards both cache dictionaries in the lookup, removal and disposal paths.
        /// </summary>
        private readonly object _lockObject = new object();

        private TerminologyProviderManager(ITerminologyProviderBuilder terminologyProviderBuilder)
        {
            _terminologyProviderBuilder = terminologyProviderBuilder;
        }

        public ITerminologyProvider GetTerminologyProvider(Uri uri)
        {
            lock (_lockObject)
            {
                // On a miss, the factory lookup can throw MissingTerminologyProviderException, and
                // in that case nothing is stored in the cache.
                if (!_terminologyProviders.TryGetValue(uri.ToString(), out var terminologyProvider))
                {
                    var terminologyProviderFactory = GetTerminologyProviderFactory(uri);
                    terminologyProvider = terminologyProviderFactory.CreateTerminologyProvider(uri);
                    _terminologyProviders[uri.ToString()] = terminologyProvider;
                }

                return terminologyProvider;
            }
        }

        /// <summary>
        /// Only drops the cache entry and returns whether one existed; the removed provider is not
        /// disposed here.
        /// </summary>
        public bool RemoveTerminologyProvider(Uri uri)
        {
            lock (_lockObject)
            {
                return _terminologyProviders.Remove(uri.ToString());
            }
        }

        private ITerminologyProviderFactory GetTerminologyProviderFactory(Uri uri)
        {
            // Plugin factories come first and the builder's public ones are appended after them,
            // so the loop below lets a plugin factory win when both accept the same Uri.
            var terminologyProviderFactories = StudioPluginManager.ResolveAll<ITerminologyProviderFactory>().ToList();

            // Get additional terminology providers
            var publicTerminologyProviderFactories = _terminologyProviderBuilder.GetPublicTerminologyProviderFactories();
            // A null or empty result from the builder is skipped, leaving only the plugin
            // factories.
            if (publicTerminologyProviderFactories != null && publicTerminologyProviderFactories.Any())
            {
                terminologyProviderFactories.AddRange(publicTerminologyProviderFactories);
            }

            foreach (var terminologyProviderFactory in terminologyProviderFactories)
            {
                if (terminologyProviderFactory.SupportsTerminologyProviderUri(uri))
                {
                    return terminologyProviderFactory;
                }
            }

            throw new MissingTerminologyProviderException(string.Format(CultureInfo.InvariantCulture, "No terminology provider factory found for Uri '{0}'.", uri), uri);
        }

        /// <summary>
        /// Builds a new list on every call, without caching or locking, in the same
        /// plugin-then-public order as the factory lookup.
        /// </summary>
        public List<ITerminologyProviderWinFormsUI> GetTerminologyProviderWinFormsUIs()
        {
            var terminologyProviderWinFormsUIs = StudioPluginManager.ResolveAll<ITerminologyProviderWinFormsUI>().ToList();

            // Get additional terminology providers
            var publicTerminologyProviderWinFormsUIs = _terminologyProviderBuilder.GetPublicTerminologyProviderWinFormsUIs();
            if (publicTerminologyProviderWinFormsUIs != null && publicTerminologyProviderWinFormsUIs.Any())
            {
                terminologyProviderWinFormsUIs.AddRange(publicTerminologyProviderWinFormsUIs);
            }

            return terminologyProviderWinFormsUIs;
        }

        public ITerminologyProviderViewerWinFormsUI GetTerminologyProviderViewerWinFormsUI(Uri uri)
        {
            lock (_lockObject)
            {
                if (!_terminologyProviderViewerWinFormsUis.TryGetValue(uri.ToString(), out var terminologyProviderViewerWinformsUi))
                {
                    var terminologyProviderViewerWinFormsUIs = StudioPluginManager.ResolveAll<ITerminologyProviderViewerWinFormsUI>().ToList();
                    var publicTerminologyProviderViewerWinFormsUIs = _terminologyProviderBuilder.GetPublicTerminologyProviderViewerWinFormsUIs();
                    if (publicTerminologyProviderViewerWinFormsUIs != null && publicTerminologyProviderViewerWinFormsUIs.Any())
                    {
                        terminologyProviderViewerWinFormsUIs.AddRange(publicTerminologyProviderViewerWinFormsUIs);
                    }

                    // FirstOrDefault yields null when nothing supports the Uri, and that null is
                    // cached too. Later calls for the same Uri then return null without resolving
                    // the UIs again.
                    terminologyProviderViewerWinformsUi = terminologyProviderViewerWinFormsUIs
                        .FirstOrDefault(tpFactory => tpFactory.SupportsTerminologyProviderUri(uri));

                    _terminologyProviderViewerWinFormsUis[uri.ToString()] = terminologyProviderViewerWinformsUi;
                }
                return terminologyProviderViewerWinformsUi;
            }
        }

        /// <summary>
        /// Never throws to the caller. A missing factory, a missing creator, a false result and any
        /// exception, including one from the awaited creation, are all returned as Success false
        /// with an Error text.
        /// </summary>
        public async Task<OperationResult> CreateTermbaseAsync(CreateTermbaseRequest request)
        {
            try
            {
                // Resolve the termbase creator factory via StudioPluginManager
                var factory = StudioPluginManager.Resolve<ITermbaseDatabaseCreatorFactory>();
                if (factory == null)
                {
                    return new OperationResult { Success = false, Error = "No termbase creator factory found." };
                }

                var creator = factory.CreateTermbaseDatabaseCreator(request);
                if (creator == null)
                {
                    return new OperationResult { Success = false, Error = "No termbase creator found for the request." };
                }

                // ConfigureAwait(false) lets the continuation run without returning to the
                // caller's synchronization context.
                var success = await creator.CreateTermbaseDatabaseAsync().ConfigureAwait(false);
                // Error stays null on success, so callers can test Success alone.
                return new OperationResult { Success = success, Error = success ? null : "Failed to create termbase"};
            }
            catch (Exception ex)
            {
                return new OperationResult { Success = false, Error = ex.Message };
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the provider cache is emptied; cached viewer UIs are left in place.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_terminologyProviders != null)
                {
                    // ReSharper disable once InconsistentlySynchronizedField
                    lock (_lockObject)
                    {
                        // ToList copies the non-null providers first, so each Dispose call runs
                        // over a separate list rather than over the live dictionary, which is then
                        // cleared.
                        _terminologyProviders.Where(item => item.Value != null).Select(item => item.Value).ToList()
                            .ForEach(p => p.Dispose());
                        _terminologyProviders.Clear();
                    }
                }
            }
        }
        #endregion
    }
}
