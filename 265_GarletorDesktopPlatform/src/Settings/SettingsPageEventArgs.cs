using System;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// Carries the page reference, which may not have created its page yet.
    /// </summary>
    public class SettingsPageEventArgs : EventArgs
    {
        private ISettingsPageReference _settingsPageReference;

        public SettingsPageEventArgs(ISettingsPageReference settingsPageReference)
        {
            _settingsPageReference = settingsPageReference;
        }

        public ISettingsPageReference SettingsPageReference
        {
            get
            {
                return _settingsPageReference;
            }
        }
    }
}
