/*
 * Keeps the project files list's sort order as two settings, direction and column name. When
 * nothing is stored, the order defaults to ascending by the column named "Name".
 */
using System.ComponentModel;
using Garletor.Core.Settings;

namespace MideLix.ProjectManagement.UI.Settings
{
    public class ProjectFilesSortOrderSettings : SettingsGroup
    {
        private const string SortingDirectionOption_Setting = "SortingDirectionOption";
        private const string ColumnNameOption_Setting = "ColumnNameOption";

        public ListSortDirection SortingDirectionOption
        {
            get => GetSetting(SortingDirectionOption_Setting, ListSortDirection.Ascending);
            // Setters write through the setting's Value, replacing any stored direction.
            set => GetSetting<ListSortDirection>(SortingDirectionOption_Setting).Value = value;
        }
        public string ColumnNameOption
        {
            get => GetSetting(ColumnNameOption_Setting, "Name");
            set => GetSetting<string>(ColumnNameOption_Setting).Value = value;
        }
    }
}
