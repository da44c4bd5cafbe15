/*
 * A toolbar command in the translation memory manager view that batch-deletes entries through the
 * active maintenance session and then reloads the results from the first page. The public Execute
 * takes the session from the ActiveMaintenanceSessionCondition named in the attribute and passes
 * it, with the global message service, to the static overload. That overload takes both as
 * arguments and refuses to act while the session holds uncommitted changes.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    [ActionAttribute(
        Id = "Maintenance_BatchDeleteFromActiveMaintenanceSessionAction",
        Name = "Maintenance_BatchDeleteFromActiveMaintenanceSessionAction_Name",
        Description = "Maintenance_BatchDeleteFromActiveMaintenanceSessionAction_Description",
        Icon = "BatchDelete",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.UserViewFixedPanel,
        TargetCommandBarSiteId = "TranslationMemoryManagerView",
        Category = "Category_TMManagement")]
    [ConditionAttribute(
        typeof(ActiveMaintenanceSessionCondition),
        ConditionResult.Run)]
    internal class BatchDeleteFromActiveMaintenanceSessionAction : AbstractAction
    {
        internal static void Execute(IMaintenanceSession maintenanceSession, IMessageService messageService)
        {
            // With no active session the action returns without telling the user anything.
            if (maintenanceSession == null)
            {
                return;
            }
            // Uncommitted edits block the delete: the user is told to commit first, and
            // BatchDelete is never called.
            if (maintenanceSession.HasPendingChanges)
            {
                messageService.ShowInformation(StringResources.BatchDeleteFromActiveMaintenanceSessionAction_CommitPendingBeforeDelete);
                return;
            }
            var successfulDelete = maintenanceSession.TmLanguageDirectionManagementObject.BatchDelete();
            // The displayed results are reloaded from page one only when BatchDelete reports
            // success; otherwise the current page stays as it was.
            if (successfulDelete)
            {
                maintenanceSession.SearchFirstPage();
            }
        }

        public override void Execute()
        {
            var condition = this.GetCondition<ActiveMaintenanceSessionCondition>();
            IMaintenanceSession maintenanceSession = condition.ActiveMaintenanceSession;
            Execute(maintenanceSession, GlobalServices.MessageService);
        }
    }
}
