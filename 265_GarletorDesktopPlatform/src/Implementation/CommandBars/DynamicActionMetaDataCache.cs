/*
 * Builds one dictionary of dynamic action metadata, keyed by the attribute id, from all injected
 * providers on the first GetMetaData call, under a lock. That same dictionary instance is returned
 * on every later call, and providers are not asked again.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    /// <summary>
    /// The metadata of the dynamic actions, by action id, read once from every registered
    /// provider. A provider that throws is logged and skipped; for duplicate ids the last
    /// provider wins.
    /// </summary>
    internal class DynamicActionMetaDataCache : IDynamicActionMetaDataCache
    {
        private readonly IEnumerable<IDynamicActionMetaDataProvider> _providers;
        private readonly ILogger<DynamicActionMetaDataCache> _logger;
        private readonly object _lock = new object();
        /// <summary>
        /// Null until the first GetMetaData call. After that it is never replaced, even when it
        /// holds no entries, for example when there are no providers.
        /// </summary>
        private Dictionary<string, IDynamicActionMetaData> _metaData;

        public DynamicActionMetaDataCache(IEnumerable<IDynamicActionMetaDataProvider> providers, ILogger<DynamicActionMetaDataCache> logger)
        {
            _providers = providers;
            _logger = logger;
        }

        public Dictionary<string, IDynamicActionMetaData> GetMetaData()
        {
            lock (_lock)
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                var metaData = new Dictionary<string, IDynamicActionMetaData>();
                foreach (var provider in _providers)
                {
                    try
                    {
                        foreach (var item in provider.GetMetaData())
                        {
                            // Indexer assignment, so a repeated id overwrites the earlier item
                            // instead of throwing. Items a provider yielded before it threw stay
                            // in the dictionary.
                            metaData[item.DynamicActionAttribute.Id] = item;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "Failed to load dynamic action meta data from {Provider}.", provider.GetType().FullName);
                    }
                }

                // Cached only after every provider has run, so another caller waiting on the lock
                // gets the complete dictionary.
                return _metaData = metaData;
            }
        }
    }
}
