/*
 * Payload type with no members, so it carries no data.
 */
namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events
{
    public class LanguagesChangedEvent
    {
    }
}
