/*
 * Message carrying whether a filter is applied. The last-page condition publishes it and folds a
 * duplicate-only search into the flag.
 */
namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions.Events
{
    public class TmActiveMaintenanceSessionFilterApplied
    {
        public bool HasFilterApplied { get; private set; }

        public TmActiveMaintenanceSessionFilterApplied(bool hasFilterApplied)
        {
            HasFilterApplied = hasFilterApplied;
        }
    }
}
