/*
 * Defines two commit commands for the memory manager view and the action behind the first. Both
 * metadata classes target the TranslationMemoryManagerView site and differ in id, text, icon and
 * size. The commit-and-search entry is a medium split button, while the commit-and-clear entry is
 * a plain medium button run by CommitChangesAndClearSearchAction. CommitChangesAction is enabled
 * only while its pending-changes condition holds. When run, it commits the active session and
 * searches again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions;

internal class CommitChangesActionMetaData : IActionMetaData
{
    public string Id  => "Maintenance_CommitChangeAndReApplySearchsAction";

    public string Text => StringResources.Maintenance_CommitChangesAndReApplySearchAction_Text;

    public string TooltipText => StringResources.Maintenance_CommitChangesAndReApplySearchAction_ToolTip;

    public Icon Icon => ImageResources.TmCommitSearch;

    /// <summary>
    /// MediumSplit gives this entry a split button, unlike the plain Medium of the clear-search
    /// variant below.
    /// </summary>
    public ActionSize Size => ActionSize.MediumSplit;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioWindow;

    public string TargetCommandBarSiteId => "TranslationMemoryManagerView";

    public string Category => StringResources.Category_TMManagement;

    public bool CanChangeShortcut  => true;

    public bool VisibleToUsers  => true;

    public Type ActionType => typeof(CommitChangesAction);

    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
}
internal class CommitChangesAndClearSearchActionMetaData : IActionMetaData
{
    public string Id => "Maintenance_CommitChangesAndClearSearchAction";

    public string Text => StringResources.Maintenance_CommitChangesAndClearSearchAction_Text;

    public string TooltipText => StringResources.Maintenance_CommitChangesAndClearSearchAction_ToolTip;

    public Icon Icon => ImageResources.TmCommitNoSearch;

    public ActionSize Size => ActionSize.Medium;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioWindow;

    public string TargetCommandBarSiteId => "TranslationMemoryManagerView";

    public string Category => StringResources.Category_TMManagement;

    public bool CanChangeShortcut  => true;

    public bool VisibleToUsers  => true;

    public Type ActionType => typeof(CommitChangesAndClearSearchAction);

    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
}

/// <summary>
/// Writes the active maintenance session's pending changes to its memory and searches again with the same filter.
/// </summary>
internal class CommitChangesAction : AbstractAction
{
    private readonly ITranslationMemoryManagementService _tmmService;
    private readonly IActiveEditableMsHasPendingChangesCondition _condition;

    public CommitChangesAction(ITranslationMemoryManagementService tmmService, IActiveEditableMsHasPendingChangesCondition condition)
    {
        _tmmService = tmmService;
        _condition = condition;
    }

    protected override void OnInit()
    {
        // Subscribing first and then copying the current value makes the button start in the right
        // state and follow every later change.
        base.OnInit();

        _condition.ValueChanged += Condition_ValueChanged;
        Enabled = _condition.Value;
    }

    /// <summary>
    /// The argument is ignored; the value is reread from the injected condition.
    /// </summary>
    private void Condition_ValueChanged(ICondition condition) { Enabled = _condition.Value; }

    public override void Execute()
    {
        // Only an active session of the concrete MaintenanceSession type is acted on; a null
        // session or another IMaintenanceSession implementation makes the action do nothing.
        if (_tmmService.ActiveMaintenanceSession is MaintenanceSession maintenanceSession)
        {
            // Committing before the search means the reloaded first page is read after the changes
            // are written.
            maintenanceSession.CommitChanges();
            maintenanceSession.SearchFirstPage();
        }
    }
}
