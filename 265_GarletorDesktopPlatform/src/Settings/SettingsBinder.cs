using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// Binds Windows Forms controls to the settings of a <see cref="ISettingsGroup"/>.
    /// </summary>
    public static class SettingsBinder
    {
        /// <summary>
        /// Binds the control's property to a setting: the control shows the setting's value, and the
        /// value the user enters is written to the setting as <paramref name="mode"/> says.
        /// </summary>
        public static Binding DataBindSetting<TSettingValue>(IBindableComponent control, string propertyName, ISettingsGroup settingsGroup, string settingId, DataSourceUpdateMode mode)
        {
            if (control == null)
            {
                throw new ArgumentNullException(nameof(control));
            }
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException(nameof(propertyName));
            }
            if (settingsGroup == null)
            {
                throw new ArgumentNullException(nameof(settingsGroup));
            }
            if (string.IsNullOrEmpty(settingId))
            {
                throw new ArgumentNullException(nameof(settingId));
            }

            var bindingSource = new SettingBindingSource<TSettingValue>(settingsGroup, settingId);
            var binding = new Binding(propertyName, bindingSource, "Value", false, mode);
            // Adding the binding pushes the current setting value into the control.
            control.DataBindings.Add(binding);
            return binding;
        }

        /// <summary>
        /// One setting of a group as a "Value" the binding reads and writes, announcing its changes.
        /// </summary>
        private class SettingBindingSource<TSettingValue> : INotifyPropertyChanged, IEditableObject
        {
            private readonly ISettingsGroup _settingsGroup;
            private readonly string _settingId;

            public SettingBindingSource(ISettingsGroup settingsGroup, string settingId)
            {
                _settingsGroup = settingsGroup;
                _settingId = settingId;
                _settingsGroup.PropertyChanged += SettingsGroupPropertyChanged;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public TSettingValue Value
            {
                get => _settingsGroup.GetSetting<TSettingValue>(_settingId).Value;
                set => _settingsGroup.GetSetting<TSettingValue>(_settingId).Value = value;
            }

            private void SettingsGroupPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == _settingId)
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
                }
            }

            /// <summary>
            /// Editing begins on the whole group; the settings page that owns the group ends or cancels it.
            /// </summary>
            public void BeginEdit()
            {
                _settingsGroup.BeginEdit();
            }

            public void CancelEdit()
            {
            }

            public void EndEdit()
            {
            }
        }
    }
}
