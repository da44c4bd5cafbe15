/*
 * Message whose flag enables or disables the not-on-first-page condition, which stores the flag
 * and re-evaluates when it arrives.
 */
namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions.Events
{
    public class TmActiveMaintenanceSessionFirstPageEnabler
    {
        public bool ShouldEnableAction { get; private set; }

        public TmActiveMaintenanceSessionFirstPageEnabler(bool shouldEnableAction)
        {
            ShouldEnableAction = shouldEnableAction;
        }
    }
}
