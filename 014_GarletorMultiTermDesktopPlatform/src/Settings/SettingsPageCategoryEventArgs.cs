using System;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// Provides event arguments for <see cref="ISettingsPageCategoryContainer"/> events.
    /// </summary>
    public class SettingsPageCategoryEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the reference rather than the category, so handlers can act before the category
        /// is created.
        /// </summary>
        private ISettingsPageCategoryReference _settingsPageCategoryReference;

        /// <summary>
        /// A null reference is stored unchanged.
        /// </summary>
        public SettingsPageCategoryEventArgs(ISettingsPageCategoryReference settingsPageCategoryReference)
        {
            _settingsPageCategoryReference = settingsPageCategoryReference;
        }

        /// <summary>
        /// Gets the <see cref="ISettingsPageCategoryReference"/> that the event relates to.
        /// </summary>
        public ISettingsPageCategoryReference SettingsPageCategoryReference
        {
            get
            {
                return _settingsPageCategoryReference;
            }
        }    
    }
}
