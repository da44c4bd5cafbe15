/*
 * Contract for the detail pane of one selected plugin. It provides delete, download and update
 * commands, plus flags for the active view and for whether the install button shows.
 */
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;
using System.Windows;
using System.Windows.Input;

namespace Garletor.AppStoreIntegration.ViewModel.Interface
{
    public interface IPluginDetailsControlViewModel
    {
        ICommand DeleteCommand { get; }
        ICommand DownloadCommand { get; }
        bool HasSelectedPlugin { get; }
        bool IsInstalledPluginViewSelected { get; set; }
        IPluginDetails SelectedPlugin { get; set; }
        bool ShowInstallButtonAppear { get; set; }
        ICommand UpdateCommand { get; }
    }
}
