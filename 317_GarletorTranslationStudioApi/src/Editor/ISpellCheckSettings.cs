using System.ComponentModel;
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Interface containing all exposed spell check configuration settings.
    /// </summary>
    public interface ISpellCheckSettings : ISettingsGroup, INotifyPropertyChanged, IEditableObject
    {
        /// <summary>
        /// The Ignore settings below skip some kinds of words during spell checking.
        /// </summary>
        bool EnableOnTheFlySpellCheck { get; set; }

        bool IgnoreWordsInUppercase { get; set; }

        bool IgnoreWordsWithNumbers { get; set; }

        bool IgnoreInternetAndFileAddresses { get; set; }

        bool IgnoreEmailAddresses { get; set; }

        /// <summary>
        /// Chooses the active spell checker by its extension point id.
        /// </summary>
        string CurrentSpellCheckerExtensionPointId { get; set; }

        /// <summary>
        /// Skip Locked segments.
        /// </summary>
        bool SkipLockedSegments { get; set; }

        /// <summary>
        /// Skip 100% matched segments.
        /// </summary>
        bool SkipHundredPercentMatchSegments { get; set; }

        /// <summary>
        /// Skip Context-Tm Match segments.
        /// </summary>
        bool SkipContextMatchSegments { get; set; }

        /// <summary>
        /// Holds back the change events of the settings written until <see cref="ResumeEvents"/>, which raises them once.
        /// </summary>
        void SuspendEvents();

        /// <summary>
        /// Raises once the change events held back since <see cref="SuspendEvents"/>.
        /// </summary>
        void ResumeEvents();
    }
}
