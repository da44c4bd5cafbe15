/*
 * Contract for ordering project file grid items. It sorts one collection, applies sort settings to
 * target and source file lists together, and saves and reads a column name and a sort direction.
 */
using System.ComponentModel;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Interfaces;

public interface ICollectionHelper
{
    void ApplySortingSettings(ObservableImmutableList<IProjectFileDataGridItemModel> projectTargetFiles, ObservableImmutableList<IProjectFileDataGridItemModel> projectSourceFiles);
    string GetColumnName();
    ListSortDirection GetSortDirection();
    void SaveSortOption(string columnName, ListSortDirection sortDirection);
    void SortCollection(ObservableImmutableList<IProjectFileDataGridItemModel> projectFiles);
}
