/*
 * Decides whether batch deletion is available for the active termbase, and recomputes the flag
 * when termbase and editing events arrive. OnServiceContextChanged subscribes the handlers through
 * MultiTermServices, each handler calls UpdateValue, and GetValue builds the result from the
 * active termbase and its permission checks.
 */
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition that is satisfied based on whether batch delete is allowed.
    /// </summary>
    public class BatchDeleteCondition : AbstractServiceContextAwareCondition
    {
        /// <summary>
        /// The subscriptions are made here, so the condition receives no events until the service
        /// context has been set.
        /// </summary>
        protected override void OnServiceContextChanged()
        {
            MultiTermServices.TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);
            MultiTermServices.TermbaseService.TermbaseClosed += new TermbaseClosedHandler(_TermbaseService_TermbaseClosed);
            MultiTermServices.TermService.EditDelete += new EditDeleteHandler(_TermService_EditDelete);
            MultiTermServices.TermService.EditSave += new EditSaveHandler(_TermService_EditSave);
        }

        private void _TermService_EditSave(int pass)
        {
            // Pass 1 is skipped and any other pass value calls UpdateValue; the other handlers
            // that take a pass follow the same rule.
            if (1 == pass) 
                return;

            UpdateValue();
        }

        private void _TermService_EditDelete(int pass)
        {
            if (1 == pass) 
                return;

            UpdateValue();
        }

        private void _TermbaseService_TermbaseClosed(Core.Common.DataContainers.TermbaseStatus termbase, int pass)
        {
            if (1 == pass) 
                return;

            UpdateValue();
        }

        private void _TermbaseService_TermbaseActivated(Core.Common.DataContainers.TermbaseStatus termbase)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            var status = MultiTermServices.TermbaseService.ActiveTermbase;

            // The null test guards the reads after it, and the && chain stops at the first check
            // that fails. For example, an active termbase with zero entries gives false before any
            // permission is checked.
            return (status != null) && (status.Termbase.Entries.Count != 0) &&
                   Settings.CheckPermissions.CheckRightToDelete(status) && 
                   Settings.CheckPermissions.CheckEditingAccess(status) &&
                   Settings.CheckPermissions.CheckRightToPerformBatchOperations(status) &&
                   Settings.CheckPermissions.CheckServerVersion(status);
        }
    }
}
