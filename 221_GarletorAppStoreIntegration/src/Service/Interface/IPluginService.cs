/*
 * Central plug-in catalogue: it exposes categories, official and private plug-in lists, all
 * plug-ins from enabled locations, and installed plug-ins. Refresh operations and a load-status
 * check sit beside events for list and update refreshes, and an IsRefreshing flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Model;

namespace Garletor.AppStoreIntegration.Service.Interface
{
    public interface IPluginService
    {
        event EventHandler PluginsListRefreshed;

        event EventHandler UpdatesRefreshed;

        void RefreshService();

        void RefreshInstalledPlugins();

        List<CategoryDetails> Categories { get; }

        List<Plugin> OfficialPlugins { get; }

        List<Plugin> PrivatePlugins { get; }

        /// <summary>
        /// ObservableCollection raises change notifications, so bound views see items that are
        /// added or removed.
        /// </summary>
        ObservableCollection<Plugin> PluginsFromAllEnabledLocations { get; }

        ObservableCollection<Plugin> InstalledPlugins { get; }

        bool IsRefreshing { get; set; }

        void ValidateLoadStatus();

        /// <summary>
        /// The install, download, update and delete methods take the event-handler argument pair
        /// (sender, PluginEventArgs).
        /// </summary>
        Task InstallPluginAsync(object sender, PluginEventArgs e);

        Task DownloadPluginAsync(object sender, PluginEventArgs e);

        Task UpdatePluginAsync(object sender, PluginEventArgs e);

        void DeletePlugin(object sender, PluginEventArgs e);
    }
}
