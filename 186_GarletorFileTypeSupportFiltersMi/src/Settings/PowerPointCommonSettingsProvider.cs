using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings
{
    /// <summary>
    /// <see cref="ICommonSettingsProvider"/> implementation for PowerPoint using <see cref="CommonSettings"/>.
    /// </summary>
    internal class PowerPointCommonSettingsProvider : ICommonSettingsProvider
    {
        /// <summary>
        /// Each property reads this instance when called, so later changes to the settings show
        /// through; alternative text and hyperlinks stay false whatever it holds.
        /// </summary>
        private readonly CommonSettings _commonSettings;

        /// <summary>
        /// The argument is stored as given, with no null check, so a null one fails only on the
        /// first property read.
        /// </summary>
        public PowerPointCommonSettingsProvider(CommonSettings commonSettings)
        {
            _commonSettings = commonSettings;
        }

        /// <summary>
        /// Skip extracting character spacing and character kerning.
        /// </summary>
        public bool SkipCharacterSpacingAndKerning => _commonSettings.SkipCharacterSpacingAndKerning;

        /// <summary>
        /// Extract alternative text.
        /// </summary>
        public bool ExtractAlternativeText => false;

        /// <summary>
        /// Extract hyperlinks as bilingual content.
        /// </summary>
        public bool ExtractHyperlinks => false;

        /// <summary>
        /// Extract special characters as tags.
        /// </summary>
        public bool ProcessSpecialCharacterAsTag => _commonSettings.ProcessSpecialCharacterAsTag;

        /// <summary>
        /// Extract optional hyphens as tags.
        /// </summary>
        public bool ExtractOptionalHyphens => _commonSettings.ExtractOptionalHyphens;
    }
}
