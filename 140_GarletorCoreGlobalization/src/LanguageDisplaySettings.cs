using System;

namespace Garletor.Core.Globalization
{
    /// <summary>
    /// Display preferences; every setter raises SettingsChanged, even when the value does not
    /// change.
    /// </summary>
    public sealed class LanguageDisplaySettings
    {
        /// <summary>
        /// Defaults to the first LanguageFormat value.
        /// </summary>
        private LanguageFormat _format;

        private bool _includeCountry = true;

        private bool _useFlags = true;

        public event EventHandler SettingsChanged;

        /// <summary>
        /// No public constructor, to allow for change in constructor signature at a later point - for now it is used just with the changing events
        /// </summary>
        internal LanguageDisplaySettings()
        {
            // Intentionally left blank.
        }
        public LanguageFormat Format
        {
            get { return _format; }
            set
            {
                _format = value;
                OnSettingsChanged();
            }
        }
        public bool IncludeCountry
        {
            get { return _includeCountry; }
            set
            {
                _includeCountry = value;
                OnSettingsChanged();
            }
        }
        public bool UseFlags
        {
            get { return _useFlags; }
            set
            {
                _useFlags = value;
                OnSettingsChanged();
            }
        }

        private void OnSettingsChanged()
        {
            SettingsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
