using System;
using System.Globalization;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Contains the new User Interface language setting.
    /// </summary>
    public class UserInterfaceLanguageChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set by whoever raises the event; nothing here keeps it from being null.
        /// </summary>
        public CultureInfo NewUserInterfaceLanguage 
        { 
            get; 
            set; 
        }
    }
}
