/*
 * Stores three sorting settings: the selected sorting option, the last selected option, and
 * whether sorting is ascending. Both options default to creation date. The direction defaults to
 * descending, since IsAscendingSorting falls back to false.
 */
using Garletor.Core.Settings;
using MideLix.ProjectManagement.UI.Helpers;

namespace MideLix.ProjectManagement.UI.Settings
{
    public class WonderlandSettings : SettingsGroup
    {
        private const string SelectedSortingOption_Setting = "SelectedSortingOption";
        private const string LastSelectedSortingOption_Setting = "LastSelectedSortingOption";
        private const string IsAscendingSorting_Setting = "IsAscendingSorting";

        public SortingOptions SelectedSortingOption
        {
            get => GetSetting(SelectedSortingOption_Setting, SortingOptions.CreationDate);
            set => GetSetting<SortingOptions>(SelectedSortingOption_Setting).Value = value;
        }

        /// <summary>
        /// Uses its own setting id, apart from SelectedSortingOption, so writing one leaves the
        /// other unchanged.
        /// </summary>
        public SortingOptions LastSelectedSortingOption
        {
            get => GetSetting(LastSelectedSortingOption_Setting, SortingOptions.CreationDate);
            set => GetSetting<SortingOptions>(LastSelectedSortingOption_Setting).Value = value;
        }

        public bool IsAscendingSorting
        {
            get => GetSetting(IsAscendingSorting_Setting, false);
            set => GetSetting<bool>(IsAscendingSorting_Setting).Value = value;
        }
    }
}
