using System;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// A category of settings pages, with its pages and the categories under it.
    /// </summary>
    public interface ISettingsPageCategory : ISettingsPageCategoryContainer, IDisposable
    {
        ISettingsPageCategorySite Site { get; }

        void Init(ISettingsPageCategorySite site);

        bool IsInitialized { get; }

        SettingsPageReferenceCollection SettingsPages { get; }

        event EventHandler<SettingsPageEventArgs> SettingsPageAdded;

        event EventHandler<SettingsPageEventArgs> SettingsPageRemoved;

        void AddSettingsPage(ISettingsPageReference settingsPageReference);

        void InsertSettingsPage(int index, ISettingsPageReference settingsPageReference);

        void RemoveSettingsPage(ISettingsPageReference settingsPageReference);

        /// <summary>
        /// Called when the settings dialog closes.
        /// </summary>
        void OnClose();
    }
}
