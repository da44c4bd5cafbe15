using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.UI.FlagsControls;
using IFlag = Garletor.Desktop.Common.IFlag;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Services
{
    /// <summary>
    /// Represents a language flags service
    /// </summary>
    public interface ILanguageFlagService
    {
        /// <summary>
        /// Gets a flag for the specified language ISO code
        /// </summary>
        /// <param name="languageIsoCode">The language code</param>
        /// <returns>The image or null</returns>
        Image GetLanguageFlag(string languageIsoCode);

        /// <summary>
        /// Retrieves all flags
        /// </summary>
        /// <returns>An instance of a IFlags list</returns>
        List<IFlag> GetAllSupportedLanguagesFlags();
    }
}
