/*
 * Registers a toolbar command that runs a batch edit on the selected memory language direction,
 * and carries it out. The metadata class places the command as a small button in the
 * TranslationMemoryManagerView site of the studio window, with a changeable shortcut and no extra
 * locations. The action follows the same path as batch delete. A matching open maintenance session
 * with pending edits blocks the edit. A matching session without pending edits runs it and reloads
 * its first page when it succeeds. With no match, the selected item's maintenance object runs the
 * edit directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions;

internal class BatchEditActionMetaData : IActionMetaData
{
    /// <summary>
    /// Fixed key for the command; ActionType below links it to BatchEditAction.
    /// </summary>
    public string Id => "BatchEditAction";

    public string Text => StringResources.BatchEditAction_Text;

    public string TooltipText  => StringResources.BatchEditAction_ToolTip;

    public Icon  Icon => ImageResources.BatchEdit;

    public ActionSize Size  => ActionSize.Small;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType  => PluginTargetCommandBarSiteType.StudioWindow;

    public string TargetCommandBarSiteId => "TranslationMemoryManagerView";

    public string Category => StringResources.Category_TMManagement;

    public bool CanChangeShortcut  => true;

    public bool VisibleToUsers  => true;

    public Type ActionType  => typeof(BatchEditAction);

    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
}
internal class BatchEditAction : AbstractSelectedManagementObjectAction<IMaintainableManagementObject>
{
    private readonly IStudioWindow _studioWindow;

    private readonly IMessageService _messageService;

    private readonly ITranslationMemoryManagementService _translationMemoryManagementService;

    public BatchEditAction(IStudioWindow studioWindow, IMessageService messageService, ITranslationMemoryManagementService translationMemoryManagementService)
        : base(studioWindow, translationMemoryManagementService)
    {
        _studioWindow = studioWindow;
        _messageService = messageService;
        _translationMemoryManagementService = translationMemoryManagementService;
    }

    public override void Execute()
    {
        if (_translationMemoryManagementService.MaintenanceSessions != null)
        {
            foreach (IMaintenanceSession maintenanceSession in _translationMemoryManagementService.MaintenanceSessions)
            {
                // Sessions are matched by their language direction object; the first match decides
                // the outcome and ends the method.
                if (maintenanceSession.TmLanguageDirectionManagementObject == SelectedManagementObject.MaintenanceObject)
                {
                    if (maintenanceSession.HasPendingChanges)
                    {
                        _messageService.ShowInformation(StringResources.BatchEditFromActiveMaintenanceSessionAction_CommitPendingBeforeEdit);
                        return;
                    }

                    // Unlike BatchDelete, BatchEdit takes only the native window, not the
                    // management service; a true result triggers the reload.
                    if (maintenanceSession.TmLanguageDirectionManagementObject.BatchEdit(_studioWindow.NativeWindow))
                    {
                        maintenanceSession.SearchFirstPage();
                    }

                    return;
                }
            }
        }

        // Runs when no session matched; ?. turns a missing maintenance object into a no-op.
        SelectedManagementObject.MaintenanceObject?.BatchEdit(_studioWindow.NativeWindow);
    }
}
