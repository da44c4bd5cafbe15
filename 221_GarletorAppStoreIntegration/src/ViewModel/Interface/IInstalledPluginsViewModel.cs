/*
 * Contract for the installed-plugins view model. It holds the list with its count and selection,
 * sorting and searching by name, and message and update-all state. It also offers commands to
 * clear the message, restart, sort and update all. It is disposable and reports property changes
 * through IBaseModel.
 */
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Garletor.AppStoreIntegration.ViewModel.Interface
{
    public interface IInstalledPluginsViewModel :IBaseModel, IDisposable
    {
        event InstalledPluginsViewModel.SelectedInstalledEventRaiser InstalledPluginSelectionRaised;

        ICommand ClearMessageCommand { get; }
        ObservableCollection<PluginDetails> InstalledPluginsList { get; set; }
        bool IsUpdateAllAvailable { get; set; }
        string Message { get; set; }
        int PluginsCount { get; set; }
        ICommand RestartStudioCommand { get; }
        PluginDetails SelectedPlugin { get; set; }
        ICommand SortCommand { get; }
        string SortOrder { get; set; }
        ICommand UpdateAllCommand { get; }
        string UpdateAllTooltip { get; set; }
        int UpdatesNumber { get; set; }

        void DeletePlugin(IPluginDetails selectedPlugin);

        void SearchPlugins(string name);

        /// <summary>
        /// UpdatePlugin is asynchronous while DeletePlugin is synchronous, so only updates can be
        /// awaited.
        /// </summary>
        Task UpdatePlugin(IPluginDetails selectedPlugin);
    }
}
