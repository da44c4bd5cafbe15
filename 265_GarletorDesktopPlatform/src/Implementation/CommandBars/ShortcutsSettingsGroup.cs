using System;
using System.Windows.Forms;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    /// <summary>
    /// The user profile's keyboard shortcuts, one setting an action id. An action the user has not
    /// changed has the shortcuts its code declares.
    /// </summary>
    internal class ShortcutsSettingsGroup : SettingsGroup
    {
        /// <summary>
        /// Gives the declared shortcuts of an action id; set by the action service.
        /// </summary>
        internal Func<string, Keys[]> DefaultShortcuts { get; set; }

        public Keys[] GetShortcuts(string actionId)
        {
            return GetSetting<Keys[]>(actionId).Value;
        }

        public void UpdateShortcuts(string actionId, Keys[] shortcuts)
        {
            GetSetting<Keys[]>(actionId).Value = shortcuts;
        }

        public void ResetShortcuts(string actionId)
        {
            GetSetting<Keys[]>(actionId).Reset();
        }

        protected override object GetDefaultValue(string settingId)
        {
            return DefaultShortcuts?.Invoke(settingId) ?? new Keys[0];
        }
    }
}
