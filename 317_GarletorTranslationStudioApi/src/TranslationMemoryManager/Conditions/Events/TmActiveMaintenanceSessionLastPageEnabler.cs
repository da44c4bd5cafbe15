/*
 * Message whose flag the last-page and next-page conditions both receive, to enable or disable
 * themselves.
 */
namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions.Events
{
    public class TmActiveMaintenanceSessionLastPageEnabler
    {
        public bool ShouldEnableAction { get; private set; }

        public TmActiveMaintenanceSessionLastPageEnabler(bool shouldEnableAction)
        {
            ShouldEnableAction = shouldEnableAction;
        }
    }
}
