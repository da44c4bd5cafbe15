/*
 * Supplies the auto-correct settings model for a given culture.
 */
using System.Globalization;

namespace Garletor.TranslationStudio.AutoCorrect.SettingsManagement;

public interface IAutoCorrectSettingsManagement
{
    AutoCorrectSettingsModel GetSettingsForLanguage(CultureInfo cultureInfo);
}
