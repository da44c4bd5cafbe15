using System;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// AutoComplete - Predictions and Translations preference configuration
    /// </summary>
    public interface IImeIntellisenseBehaviorConfiguration
    {
        /// <summary>
        /// Type of Intellisense Behavior
        /// </summary>
        int IntellisenseBehavior { get; set; }

        /// <summary>
        /// Called when one of the setting properties has been changed
        /// </summary>
        /// <param name="e">Happening <see cref="System.EventArgs"/></param>
        void OnPropertyChanged(EventArgs e);

        /// <summary>
        /// Fires when one of the settings has been changed
        /// </summary>
        event EventHandler PropertiesChanged;
    }
}
