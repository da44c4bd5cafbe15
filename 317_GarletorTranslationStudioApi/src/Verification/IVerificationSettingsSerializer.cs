/*
 * Moves verification settings between a settings bundle and a settings file.
 */
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Api.Verification
{
	public interface IVerificationSettingsSerializer
    {
        void SetContext(ISettingsBundle settingsContext);
        /// <summary>
        /// Export and Import take only a file path. The only bundle the interface receives comes
        /// through SetContext.
        /// </summary>
        void Export(string toSettingsFile);
        void Import(string fromSettingsFile);
    }
}
