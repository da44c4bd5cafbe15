/*
 * Empty event type that carries no data; publishing it asks the help panel to show.
 */
namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp
{
    internal class ShowSmartHelpEvent
    {
        public ShowSmartHelpEvent()
        {
        }
    }
}
