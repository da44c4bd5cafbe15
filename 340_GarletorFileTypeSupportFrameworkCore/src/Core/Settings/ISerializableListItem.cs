using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// An item of an <see cref="ObservableList{T}"/> that writes its values to a settings group itself, under a key prefix.
    /// </summary>
    public interface ISerializableListItem
    {
        void SaveToSettingsGroup(ISettingsGroup settingsGroup, string listItemSetting);

        void PopulateFromSettingsGroup(ISettingsGroup settingsGroup, string listItemSetting);

        /// <summary>
        /// Removes the values the item wrote under the prefix.
        /// </summary>
        void ClearListItemSettings(ISettingsGroup settingsGroup, string listItemSetting);
    }
}
