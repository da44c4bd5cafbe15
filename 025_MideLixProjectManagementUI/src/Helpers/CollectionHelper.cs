/*
 * Sorts the files lists by the column and direction kept in the user's settings group, which is
 * read once in the constructor and held in _settings. SaveSortOption changes that same object and
 * stores it back, so later sorts use the new order. Rows are keyed by their parent's value in the
 * column, so a merged file's parts sort together with it, and the parent row comes before its
 * parts.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.TranslationStudio.Api.Common;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Settings;

namespace MideLix.ProjectManagement.UI.Helpers
{
    /// <summary>
    /// Sorts the project details' files lists by the column the user sorted last, which the user's settings keep: a
    /// merged file's parts stay under it.
    /// </summary>
    public class CollectionHelper : ICollectionHelper
    {
        private readonly IUserSettingsService _userSettingsService;
        private readonly ProjectFilesSortOrderSettings _settings;

        public CollectionHelper(IUserSettingsService userSettingsService)
        {
            _userSettingsService = userSettingsService;
            _settings = userSettingsService.UserSettings.GetSettingsGroup<ProjectFilesSortOrderSettings>();
        }

        public void ApplySortingSettings(ObservableImmutableList<IProjectFileDataGridItemModel> projectTargetFiles, ObservableImmutableList<IProjectFileDataGridItemModel> projectSourceFiles)
        {
            SortCollection(projectTargetFiles);
            SortCollection(projectSourceFiles);
        }

        public string GetColumnName() => _settings.ColumnNameOption;

        public ListSortDirection GetSortDirection() => _settings.SortingDirectionOption;

        public void SaveSortOption(string columnName, ListSortDirection sortDirection)
        {
            _settings.ColumnNameOption = columnName;
            _settings.SortingDirectionOption = sortDirection;
            _userSettingsService.UserSettings.AddSettingsGroup(_settings);
        }

        public void SortCollection(ObservableImmutableList<IProjectFileDataGridItemModel> projectFiles)
        {
            var column = GetColumnName();
            // A part takes its parent's value: a parent and its two parts all share the parent's
            // key.
            object Key(IProjectFileDataGridItemModel file) => (file.Parent ?? file)[column];
            var sorted = GetSortDirection() == ListSortDirection.Ascending
                ? projectFiles.OrderBy(Key, Comparer<object>.Default)
                : projectFiles.OrderByDescending(Key, Comparer<object>.Default);
            // Ties are broken with parent rows (0) before part rows (1); LINQ ordering is stable,
            // so parts keep their earlier relative order. ToList materialises the result before
            // the Clear below, because the sort reads projectFiles lazily.
            var files = sorted.ThenBy(file => file.Parent == null ? 0 : 1).ToList();
            // The list is emptied and refilled rather than sorted in place.
            projectFiles.Clear();
            projectFiles.DoAddRange(_ => files);
        }
    }
}
