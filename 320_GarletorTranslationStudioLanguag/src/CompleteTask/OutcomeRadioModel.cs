/*
 * Wraps one custom outcome for a radio-button list. Only the nullable IsChecked goes through the
 * base class Get and Set. The other two are plain auto-properties.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.LanguageCloud.CompleteTask
{
    /// <summary>
    /// Outcome radio model
    /// </summary>
    public class OutcomeRadioModel : ViewModelBase
    {
        public CustomOutcomeModel Model { get; set; }
        public bool? IsChecked { get => Get(() => IsChecked); set => Set(() => IsChecked, value); }
        public string DisplayName { get; set; }
    }
}
