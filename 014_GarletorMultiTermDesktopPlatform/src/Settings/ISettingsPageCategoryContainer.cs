/*
 * Declares how a container keeps its ordered list of category references, which can be added,
 * inserted at an index, removed or moved. The Added, Removed and Moved events report these
 * changes.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// Holds settings page categories: a settings dialog at the top, or a category.
    /// </summary>
    public interface ISettingsPageCategoryContainer
    {
        SettingsPageCategoryReferenceCollection SettingsPageCategories { get; }

        event EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryAdded;

        event EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryRemoved;

        event EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryMoved;

        void AddSettingsPageCategory(ISettingsPageCategoryReference settingsPageCategoryReference);

        void InsertSettingsPageCategory(int index, ISettingsPageCategoryReference settingsPageCategoryReference);

        void RemoveSettingsPageCategory(ISettingsPageCategoryReference settingsPageCategoryReference);

        /// <summary>
        /// Both indices are positions in SettingsPageCategories.
        /// </summary>
        void MoveSettingsPageCategory(int fromIndex, int toIndex);
    }
}
