using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Garletor.Core.Settings
{
    /// <summary>
    /// Settings by id, in a bundle.
    /// </summary>
    public interface ISettingsGroup : INotifyPropertyChanged
    {
        string Id { get; }

        /// <summary>
        /// The bundle the group is in.
        /// </summary>
        ISettingsBundle SettingsBundle { get; }

        /// <summary>
        /// Raised when settings change; while the group is being edited, once when the edit ends.
        /// </summary>
        event EventHandler<SettingsChangedEventArgs> SettingsChanged;

        /// <summary>
        /// The setting with the id; its value is the group's default until it is set.
        /// </summary>
        Setting<T> GetSetting<T>(string id);

        /// <summary>
        /// The setting with the id; its value is <paramref name="defaultValue"/> until it is set.
        /// </summary>
        Setting<T> GetSetting<T>(string id, T defaultValue);

        /// <summary>
        /// Gets the value of the setting when it is set here or in a parent bundle.
        /// </summary>
        bool GetSetting<T>(string id, out T value);

        /// <summary>
        /// True when the setting is set in this group (not only inherited).
        /// </summary>
        bool ContainsSetting(string id);

        /// <summary>
        /// Removes the group's own value of the setting; it is inherited or default again.
        /// </summary>
        void RemoveSetting(string id);

        /// <summary>
        /// The ids of the settings set in this group.
        /// </summary>
        IEnumerable<string> GetSettingIds();

        /// <summary>
        /// Removes all the group's own values.
        /// </summary>
        void Reset();

        /// <summary>
        /// Starts an edit: changes are reported once, when <see cref="EndEdit"/> is called.
        /// </summary>
        void BeginEdit();

        void EndEdit();

        /// <summary>
        /// Ends an edit and puts back the values the group held when it began.
        /// </summary>
        void CancelEdit();

        /// <summary>
        /// Sets the group's own values to those of <paramref name="otherGroup"/>.
        /// </summary>
        void ImportSettings(ISettingsGroup otherGroup);
    }
}
