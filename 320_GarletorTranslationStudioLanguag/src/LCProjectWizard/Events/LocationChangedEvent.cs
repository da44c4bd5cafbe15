using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events
{
    /// <summary>
    /// Event fired when the user selects a location
    /// </summary>
    public class LocationChangedEvent
    {
        /// <summary>
        /// The location the user chose.
        /// </summary>
        public Location SelectedLocation { get; internal set; }

        /// <summary>
        /// Reference to the location view model instance that published the event
        /// </summary>
        public LocationViewModel CurrentInstance { get; internal set; }
    }
}
