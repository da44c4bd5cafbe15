using System.Globalization;

namespace Garletor.TranslationStudio.AutoCorrect.SettingsManagement;

/// <summary>
/// Reads the stored settings for one language. When no settings directory is given, the parameter
/// defaults to null.
/// </summary>
public interface IAutoCorrectDataAccess
{
    /// <summary>
    /// Gets the settings for one language from a specified settings directory
    /// example: en-us
    /// </summary>
    /// <param name="cultureInfo">CultureInfo with a valid culture code for the selected language</param>
    /// <param name="settingsDirectory">the directory where the settings are stored</param>
    string LoadSettingsForLanguage(CultureInfo cultureInfo, string settingsDirectory = null);
}
