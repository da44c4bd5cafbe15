/*
 * Two-value outcome, OK or Warning, for number and currency settings.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings.NumberAndCurrency
{
    public enum ValidationType
    {
        OK,
        Warning
    }
}
