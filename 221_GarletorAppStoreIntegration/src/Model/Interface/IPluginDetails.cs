/*
 * Describes one plugin as the UI binds to it. It carries metadata, installed and store versions,
 * download and update state flags and tooltip texts. It also pairs commands with events for
 * delete, install, navigate and update. The event delegate types are nested in the concrete
 * PluginDetails class, so this interface depends on that class. Three void methods reset UI
 * messages and signal a download start and a finished update.
 */
using Garletor.AppStoreIntegration.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Documents;
using System.Windows.Input;

namespace Garletor.AppStoreIntegration.Model.Interface
{
    public interface IPluginDetails
    {
        /// <summary>
        /// This delegate type comes from the concrete PluginDetails class, which ties the interface
        /// to it.
        /// </summary>
        event PluginDetails.DeleteEventRaiser DeleteCommandRaised;

        event PluginDetails.InstallPluginEventRaiser InstallCommandRaised;

        event PluginDetails.NavigateEventRaiser NavigateCommandRaised;

        event PropertyChangedEventHandler PropertyChanged;

        event PluginDetails.UpdateEventRaiser UpdateCommandRaised;
        List<int> Categories { get; set; }
        bool ComesFromDALDAVELAppStore { get; set; }
        int CommentCount { get; set; }

        /// <summary>
        /// Command properties are get-only: implementers create them and bindings only read them.
        /// </summary>
        ICommand DeletePluginCommand { get; }

        ICommand SharePluginCommand { get; }
        string Description { get; set; }
        DeveloperDetails Developer { get; set; }
        int DownloadCount { get; set; }
        string DownloadToolTip { get; set; }
        string ShareTooltip { get; set; }
        string SupportTooltip { get; set; }
        string DocumentationTooltip { get; set; }
        string DownloadUrl { get; set; }
        bool FinishedDownload { get; set; }
        bool HasUpdates { get; set; }
        PluginIcon Icon { get; set; }
        string Id { get; set; }
        /// <summary>
        /// InstalledVersion uses System.Version, unlike the PluginVersion type used for store
        /// versions in LatestVersionOnAppstore and Versions.
        /// </summary>
        Version InstalledVersion { get; set; }
        ICommand InstallPluginCommand { get; }
        bool IsDownloadEnabled { get; set; }
        bool IsDownloading { get; set; }
        bool IsNavigationEnabled { get; set; }
        bool IsPlugin { get; set; }
        bool IsPluginCompatible { get; set; }
        bool IsUpdateVisible { get; set; }
        PluginVersion LatestVersionOnAppstore { get; set; }
        string ManifestPluginName { get; set; }
        List<PluginIcon> Media { get; set; }
        string Name { get; set; }
        ICommand NavigateToPluginPageCommand { get; }
        /// <summary>
        /// A Guid for this item's notification, kept separate from the string Id.
        /// </summary>
        Guid NotificationId { get; set; }
        bool PaidFor { get; set; }
        string Path { get; set; }
        string Pricing { get; set; }
        RatingDetails RatingSummary { get; set; }
        string RedirectToolTip { get; set; }
        string RepositoryName { get; set; }
        string SuccessToolTip { get; set; }
        string SupportText { get; set; }
        ICommand UpdatePluginCommand { get; }
        string UpdateTooltip { get; set; }
        List<PluginVersion> Versions { get; set; }

        bool IsPrivate { get; set; }

        /// <summary>
        /// When callerMethodName is omitted, the compiler fills in the calling member's name
        /// through CallerMemberName. An explicit argument only matters when forwarding another
        /// name.
        /// </summary>
        void ResetUIMessages([CallerMemberName] string callerMethodName = null);
        void ShowDownloadStarted();
        void UpdateFinished();
    }
}
