/*
 * Declares a settings page category: a node holding pages and, through the container members it
 * repeats, child categories, with events for pages added or removed and for categories added,
 * removed or moved. Init hands it the site that links it to its host, its reference and the data
 * its pages edit.
 */
using System;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// A category of settings pages, with its pages and the categories under it.
    /// </summary>
    public interface ISettingsPageCategory : ISettingsPageCategoryContainer, IDisposable
    {
        /// <summary>
        /// PluginSettingsPageCategoryReference.Parent reads a parent's reference through this
        /// property on every read, so it must be non-null before a child's Parent is read.
        /// </summary>
        ISettingsPageCategorySite Site { get; }

        void Init(ISettingsPageCategorySite site);

        /// <summary>
        /// A plugin category reference counts as initialized only once it has created this category
        /// and this property is true.
        /// </summary>
        bool IsInitialized { get; }

        SettingsPageReferenceCollection SettingsPages { get; }

        event EventHandler<SettingsPageEventArgs> SettingsPageAdded;

        event EventHandler<SettingsPageEventArgs> SettingsPageRemoved;

        void AddSettingsPage(ISettingsPageReference settingsPageReference);

        void InsertSettingsPage(int index, ISettingsPageReference settingsPageReference);

        void RemoveSettingsPage(ISettingsPageReference settingsPageReference);

        SettingsPageCategoryReferenceCollection SettingsPageCategories { get; }

        event EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryAdded;

        event EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryRemoved;

        event EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryMoved;

        void AddSettingsPageCategory(ISettingsPageCategoryReference settingsPageCategoryReference);

        void InsertSettingsPageCategory(int index, ISettingsPageCategoryReference settingsPageCategoryReference);

        void RemoveSettingsPageCategory(ISettingsPageCategoryReference settingsPageCategoryReference);

        void MoveSettingsPageCategory(int fromIndex, int toIndex);

        /// <summary>
        /// Called when the settings dialog closes.
        /// </summary>
        void OnClose();
    }
}
