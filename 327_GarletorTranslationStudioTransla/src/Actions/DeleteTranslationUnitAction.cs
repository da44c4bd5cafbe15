/*
 * Deletes translation units from the active maintenance session: every selected row, or the
 * currently active unit when no row is selected. The metadata puts a small button in the
 * TranslationMemoryManagerView site, and the action is bound to Ctrl+D. Enabled follows a
 * condition on the active editable session having selected rows or an active unit. For
 * server-based memories, the "tm.deletetu" permission is checked through the credential store
 * before anything is deleted; other memories skip that check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions;

internal class DeleteTranslationUnitActionMetaData : IActionMetaData
{
    public string Id => "Maintenance_DeleteTranslationUnitAction";

    public string Text => StringResources.DeleteTranslationUnitAction_Text;
    
    public string TooltipText  => StringResources.DeleteTranslationUnitAction_ToolTip;

    public Icon Icon => ImageResources.DeleteTranslationUnit;

    public ActionSize Size  => ActionSize.Small;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType  => PluginTargetCommandBarSiteType.StudioWindow;

    public string TargetCommandBarSiteId => "TranslationMemoryManagerView";

    public string Category => StringResources.Category_TMManagement;

    public bool CanChangeShortcut  => true;

    public bool VisibleToUsers  => true;

    public Type ActionType => typeof(DeleteTranslationUnitAction);

    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
}

/// <summary>
/// Keys.D | Keys.Control combines the D key with the Control modifier, giving Ctrl+D.
/// </summary>
[Shortcut(Keys.D | Keys.Control)]
internal class DeleteTranslationUnitAction : AbstractAction
{
    private readonly IMessageService _messageService;

    private readonly ITranslationProviderService _translationProviderService;

    private readonly IActiveEditableMsHasSelectedRowsOrActiveTranslationUnitCondition _condition;

    private readonly ITranslationMemoryManagementService _tmmService;

    public DeleteTranslationUnitAction(IMessageService messageService, ITranslationProviderService translationProviderService, IActiveEditableMsHasSelectedRowsOrActiveTranslationUnitCondition condition, ITranslationMemoryManagementService tmmService)
    {
        _messageService = messageService;
        _translationProviderService = translationProviderService;
        _condition = condition;
        _tmmService = tmmService;
    }

    protected override void OnInit()
    {
        base.OnInit();

        // Subscribing before reading the condition value sets the initial state and keeps Enabled
        // in step afterwards.
        _condition.ValueChanged += Condition_ValueChanged;
        Enabled = _condition.Value;
    }

    private void Condition_ValueChanged(ICondition condition)
    {
        Enabled = _condition.Value;
    }

    public override void Execute()
    {
        // A null service or no active session leaves the method without deleting.
        IMaintenanceSession maintenanceSession = _tmmService?.ActiveMaintenanceSession;
        if (maintenanceSession != null)
        {
            // The property pattern matches only when the language direction object is non-null and
            // its memory is a ServerBasedTranslationMemory. A failed permission check shows an
            // error and stops before any row is touched.
            if (maintenanceSession.TmLanguageDirectionManagementObject is { TranslationMemory: ServerBasedTranslationMemory memory } && !TranslationMemoryUtil.HasPermission(memory, _translationProviderService.TranslationProviderCredentialStore, "tm.deletetu", false))
            {
                _messageService.ShowError(StringResources.DeleteTranslationUnitAction_NoDeletePermission);
                return;
            }

            // Selected rows take precedence over the active unit, and only one of the two delete
            // paths runs.
            if (maintenanceSession.HasSelectedRows())
            {
                maintenanceSession.DeleteSelectedRows();
            }
            else
            {
                maintenanceSession.DeleteActiveTranslationUnit();
            }
        }
    }
}
