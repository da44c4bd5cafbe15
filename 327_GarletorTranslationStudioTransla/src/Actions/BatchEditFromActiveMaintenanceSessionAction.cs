/*
 * A toolbar command in the translation memory manager view that batch-edits entries of the active
 * maintenance session and reloads the first result page afterwards. The override reads the session
 * from the declared ActiveMaintenanceSessionCondition and hands it, together with the global
 * message service, to the static overload. The static overload holds the checks: nothing runs
 * without a session or while changes are pending.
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
        Id = "Maintenance_BatchEditFromActiveMaintenanceSessionAction",
        Name = "Maintenance_BatchEditFromActiveMaintenanceSessionAction_Name",
        Description = "Maintenance_BatchEditFromActiveMaintenanceSessionAction_Description",
        Icon = "BatchEdit",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.UserViewFixedPanel,
        TargetCommandBarSiteId = "TranslationMemoryManagerView",
        Category = "Category_TMManagement")]
    [ConditionAttribute(
        typeof(ActiveMaintenanceSessionCondition),
        ConditionResult.Run)]
    internal class BatchEditFromActiveMaintenanceSessionAction : AbstractAction
    {
        internal static void Execute(IMaintenanceSession maintenanceSession, IMessageService messageService)
        {
            if (maintenanceSession == null)
            {
                // A null session ends the command quietly, with no message shown.
                return;
            }
            // BatchEdit runs only on a session with no pending changes; otherwise the user is
            // asked to commit and the method stops.
            if (maintenanceSession.HasPendingChanges)
            {
                messageService.ShowInformation(StringResources.BatchEditFromActiveMaintenanceSessionAction_CommitPendingBeforeEdit);
                return;
            }
            var successfulEdit = maintenanceSession.TmLanguageDirectionManagementObject.BatchEdit();
            // A failed or cancelled BatchEdit leaves the result list untouched; a successful one
            // restarts the search at the first page.
            if (successfulEdit)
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
