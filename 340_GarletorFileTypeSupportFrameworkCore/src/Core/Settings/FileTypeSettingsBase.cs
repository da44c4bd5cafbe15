using System;
using System.Collections.Generic;
using System.ComponentModel;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// Base of the settings of file types: read from and written to the group of a file type configuration in a settings bundle.
    /// Values equal to their defaults are not written, so a bundle holds only what was changed.
    /// </summary>
    public abstract class FileTypeSettingsBase : INotifyPropertyChanged
    {
        [NonSerialized]
        private bool _savingDefaults;

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId);

        public abstract void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId);

        public abstract void ResetToDefaults();

        /// <summary>
        /// Writes the default values to the bundle, also those equal to their defaults.
        /// </summary>
        public virtual void SaveDefaultsToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var defaults = (FileTypeSettingsBase)MemberwiseClone();
            defaults.PropertyChanged = null;
            defaults.ResetToDefaults();
            defaults._savingDefaults = true;
            try
            {
                defaults.SaveToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
            finally
            {
                defaults._savingDefaults = false;
            }
        }

        /// <summary>
        /// The value of the setting in the group, or <paramref name="defaultValue"/> when it is not there.
        /// </summary>
        protected T GetSettingFromSettingsGroup<T>(ISettingsGroup settingsGroup, string settingName, T defaultValue)
        {
            if (settingsGroup != null && settingsGroup.GetSetting(settingName, out T value))
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Writes the value to the group, or removes it there when it equals <paramref name="defaultValue"/>.
        /// </summary>
        protected void UpdateSettingInSettingsGroup<T>(ISettingsGroup settingsGroup, string settingName, T value, T defaultValue)
        {
            if (!_savingDefaults && EqualityComparer<T>.Default.Equals(value, defaultValue))
            {
                if (settingsGroup.ContainsSetting(settingName))
                {
                    settingsGroup.RemoveSetting(settingName);
                }
                return;
            }
            SaveInGroup(settingsGroup, settingName, value);
        }

        /// <summary>
        /// Writes the value to the group.
        /// </summary>
        protected void SaveInGroup<T>(ISettingsGroup settingsGroup, string settingName, T value)
        {
            settingsGroup.GetSetting<T>(settingName).Value = value;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
