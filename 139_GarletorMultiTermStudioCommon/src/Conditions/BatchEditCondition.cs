/*
 * Decides whether batch editing is available for the active termbase, and recomputes the flag when
 * termbase and editing events arrive. The handlers are subscribed in OnServiceContextChanged and
 * call UpdateValue. GetValue uses the same rule as batch delete but leaves out the right-to-delete
 * check.
 */
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition that is satisfied based on whether batch edit is allowed.
    /// </summary>
    public class BatchEditCondition : AbstractServiceContextAwareCondition
    {
        /// <summary>
        /// No events arrive until the service context has been set, because these subscriptions
        /// happen only here.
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
            // Pass 1 is ignored and any other pass value triggers UpdateValue; the delete and
            // close handlers below do the same.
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

            // The null test must come first because Termbase is read from the status. An empty
            // termbase gives false, and so does any failed editing, batch or server version check.
            return (status != null) 
                   && (status.Termbase.Entries.Count != 0) 
                   && Settings.CheckPermissions.CheckEditingAccess(status) 
                   && Settings.CheckPermissions.CheckRightToPerformBatchOperations(status)
                   && Settings.CheckPermissions.CheckServerVersion(status);
        }
    }
}
