/*
 * Removes the filter currently applied in the active maintenance session, provided it is editable.
 * The metadata places a small button in the TranslationMemoryManagerView site. The action's
 * Enabled flag mirrors a condition reporting whether an editable current filter exists, and
 * Execute checks read-only status again before removing anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions;

internal class DeleteFilterActionMetaData : IActionMetaData
{
    public string Id => "Maintenance_DeleteFilterAction";

    public string Text => StringResources.Maintenance_DeleteFilterAction_Text;

    public string TooltipText => StringResources.Maintenance_DeleteFilterAction_ToolTip;

    public Icon  Icon => ImageResources.DeleteFilter;

    public ActionSize Size => ActionSize.Small;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioWindow;

    public string TargetCommandBarSiteId => "TranslationMemoryManagerView";

    public string Category => StringResources.Category_TMManagement;

    public bool CanChangeShortcut  => true;

    public bool VisibleToUsers  => true;

    public Type ActionType => typeof(DeleteFilterAction);

    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
}
internal class DeleteFilterAction : AbstractAction
{
    private readonly IHasCurrentEditableFilterCondition _condition;

    private readonly ITranslationMemoryManagementService _tmmService;

    public DeleteFilterAction(IHasCurrentEditableFilterCondition hasCurrentEditableFilterCondition, ITranslationMemoryManagementService tmmService)
    {
        _condition = hasCurrentEditableFilterCondition;
        _tmmService = tmmService;
    }

    protected override void OnInit()
    {
        base.OnInit();

        // Attaching the handler before reading the value sets Enabled correctly from the start and
        // keeps it in step afterwards.
        _condition.ValueChanged += Condition_ValueChanged;
        Enabled = _condition.Value;
    }

    private void Condition_ValueChanged(ICondition condition)
    {
        Enabled = _condition.Value;
    }

    public override void Execute()
    {
        // The ?. also covers a null service; either null leaves the method with no change.
        IMaintenanceSession maintenanceSession = _tmmService?.ActiveMaintenanceSession;
        if (maintenanceSession != null)
        {
            ITranslationMemoryLanguageDirectionManagementObject maintenanceObject = maintenanceSession.TmLanguageDirectionManagementObject;
            // The read-only check is repeated here, so a read-only filter is never removed,
            // whatever the Enabled state.
            if (!maintenanceObject.CurrentFilter.IsReadOnly)
            {
                maintenanceObject.RemoveFilter(maintenanceObject.CurrentFilter);
            }
        }
    }
}
