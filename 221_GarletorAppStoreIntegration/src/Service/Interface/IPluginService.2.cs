/*
 * Plugin catalog: holds categories, official and private plugin lists, and observable collections
 * of plugins from all enabled locations and of installed ones, raising events when the lists or
 * the updates refresh. Install, download and update are async and take a sender and
 * PluginEventArgs in event-handler form; delete is synchronous.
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

        ObservableCollection<Plugin> PluginsFromAllEnabledLocations { get; }

        ObservableCollection<Plugin> InstalledPlugins { get; }

        void ValidateLoadStatus();

        Task InstallPluginAsync(object sender, PluginEventArgs e);

        Task DownloadPluginAsync(object sender, PluginEventArgs e);

        Task UpdatePluginAsync(object sender, PluginEventArgs e);

        void DeletePlugin(object sender, PluginEventArgs e);
    }
}
