/*
 * Collects dynamic action metadata from every registered provider extension once and serves it by
 * action id. The collection happens in the static constructor, which runs on first use of the
 * class. Each provider is created and each of its entries is stored under its attribute id, so a
 * later entry with the same id replaces the earlier one. A provider that throws is logged and
 * skipped, but entries it yielded before failing stay in the cache.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    internal static class DynamicActionMetaDataCache
    {
        private static Dictionary<string, IDynamicActionMetaData> _metaData;

        static DynamicActionMetaDataCache()
        {
            _metaData = new Dictionary<string, IDynamicActionMetaData>();

            IExtensionPoint extensionPoint = PluginManager.DefaultPluginRegistry.GetExtensionPoint<DynamicActionMetaDataProviderAttribute>();

            foreach (IExtension extension in extensionPoint.Extensions)
            {
                try
                {
                    IDynamicActionMetaDataProvider provider = (IDynamicActionMetaDataProvider)extension.CreateInstance();
                    foreach (IDynamicActionMetaData metaData in provider.GetMetaData())
                    {
                        _metaData[metaData.DynamicActionAttribute.Id] = metaData;
                    }
                }
                catch (Exception ex)
                {
                    GlobalServices.LoggingService.GetLogger(typeof(ActionService).FullName).Error("Failed to load dynamic action meta data.", ex);
                }
            }
        }

        public static IDynamicActionMetaData GetMetaData(string actionId)
        {
            IDynamicActionMetaData metaData;
            // For an unknown id TryGetValue leaves metaData null, so the caller gets null rather
            // than an exception.
            _metaData.TryGetValue(actionId, out metaData);
            return metaData;
        }

        public static ICollection<IDynamicActionMetaData> MetaData
        {
            // Returns the dictionary's live value collection, not a snapshot.
            get { return _metaData.Values; }
        }
    }
}
