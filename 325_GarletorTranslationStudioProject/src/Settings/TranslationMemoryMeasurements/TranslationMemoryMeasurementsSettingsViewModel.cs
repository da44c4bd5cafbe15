/*
 * View model for the measurements settings page, holding the formatting mode, the list of
 * selectable space characters and the chosen one.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.Core;
using Garletor.ProjectApi.Settings;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryMeasurements
{
    internal class TranslationMemoryMeasurementsSettingsViewModel : ValidationViewModelBase
    {
        public TranslationMemoryMeasurementsSettingsViewModel()
        {
            // The list offers one CustomChar for each character in CharacterProperties.Blanks, in
            // the same order, and is built once per view model.
            AvailableSpaces = new List<CustomChar>(CharacterProperties.Blanks.Select(blank => new CustomChar(blank)));
        }

        public MeasurementsFormattingMode MeasurementsFormattingMode
        {
            // Values live in the base class's store, keyed by property name.
            get { return Get<MeasurementsFormattingMode>(nameof(MeasurementsFormattingMode)); }
            set { Set(nameof(MeasurementsFormattingMode), value); }
        }

        public List<CustomChar> AvailableSpaces
        {
            get { return Get<List<CustomChar>>(nameof(AvailableSpaces)); }
            set { Set(nameof(AvailableSpaces), value); }
        }

        public CustomChar SelectedSpace
        {
            get { return Get<CustomChar>(nameof(SelectedSpace)); }
            set { Set(nameof(SelectedSpace), value); }
        }
    }
}
