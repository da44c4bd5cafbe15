using System;
using System.Collections.Generic;

namespace Garletor.Core.Settings
{
    /// <summary>
    /// The settings that changed in a group.
    /// </summary>
    public class SettingsChangedEventArgs : EventArgs
    {
        public SettingsChangedEventArgs(IEnumerable<string> settingIds)
        {
            SettingIds = new List<string>(settingIds);
        }

        public IList<string> SettingIds { get; }
    }
}
