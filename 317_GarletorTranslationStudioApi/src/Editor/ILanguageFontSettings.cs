using Garletor.FileTypeSupport.Framework.Formatting;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
    /// Represents the behavior for handling font settings for languages.
	/// </summary>
	public interface ILanguageFontSettings
	{
        /// <summary>
        /// Gets the language-font dictionary.
        /// </summary>
	    Dictionary<string, FontName> LanguageFonts { get; }

        /// <summary>
        /// Encapsulates the behavior of saving font settings.
        /// </summary>
        void SaveSettings();

        /// <summary>
        /// Encapsulates the behavior of resetting font settings to default.
        /// </summary>
        void ResetDefaults();
	}
}
