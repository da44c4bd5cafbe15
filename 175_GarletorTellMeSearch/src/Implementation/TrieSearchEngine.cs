/*
 * Exposes the trie-backed search as a search data provider. It fills the search service from each
 * registered TellMe provider plugin and answers queries by lowercasing them and passing them to
 * the service.
 */
using Garletor.TellMe.ProviderApi;
using Garletor.TellMe.Search;
using System;
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using System.Drawing;
using Garletor.Desktop.Platform;
using System.Linq;

namespace Garletor.TellMe.Search.Implementation
{
    public class TrieSearchEngine : ISearchDataProvider
    {
        private readonly ISearchService<AbstractTellMeAction> _searchService;
        private readonly IPluginRegistry _pluginRegistry;

        public TrieSearchEngine(ISearchService<AbstractTellMeAction> searchService, IPluginRegistry pluginRegistry)
        {
            _searchService = searchService;
            _pluginRegistry = pluginRegistry;
        }

        public string Name => StringResources.TellMeSearchProvider;

        public Icon ProviderIcon => ImageResources.search;

        public IEnumerable<ISearchDataProvider> GetProviderForQuery(string query)
        {
            // Claims every query for itself, without filtering.
            yield return this;
        }

        public IEnumerable<ITellMeAction> SearchForSuggestion(string query)
        {
            // The trie compares characters exactly, so lowercasing the query matches only keywords
            // that were indexed in lowercase.
            return _searchService
                .Search(query.ToLowerInvariant())
                .Select(action => action);
        }

        /// <summary>
        /// Searches find only what has been indexed through this method or other Populate calls,
        /// because the constructor indexes nothing.
        /// </summary>
        public void PopulateTrieSearchEngineData() 
        {
            var extensionPoint = this._pluginRegistry.GetExtensionPoint<TellMeProviderAttribute>();
            
            foreach (var plugin in extensionPoint.Extensions)
            {
                // Each extension is instantiated anew and cast to ITellMeProvider. An instance of
                // any other type makes the cast throw.
                var tellMeProvider = (ITellMeProvider)plugin.CreateInstance();
                _searchService.Populate(tellMeProvider.ProviderActions);
            }
        }
    }
}
