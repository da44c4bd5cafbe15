/*
 * An action enabled while the active editable maintenance session has pending changes. Execute
 * commits those changes first, then resets the filter and both search texts. Only after that does
 * it reload the first page, so the search runs on the committed data with no restriction.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions;

/// <summary>
/// Writes the active maintenance session's pending changes to its memory, then clears the search (the filter that
/// filters nothing, no search texts) and shows the first page of all units.
/// </summary>
internal class CommitChangesAndClearSearchAction : AbstractAction
{
    private readonly ITranslationMemoryManagementService _tmmService;
    private readonly IActiveEditableMsHasPendingChangesCondition _condition;

    public CommitChangesAndClearSearchAction(ITranslationMemoryManagementService tmmService, IActiveEditableMsHasPendingChangesCondition condition)
    {
        _tmmService = tmmService;
        _condition = condition;
    }

    protected override void OnInit()
    {
        base.OnInit();

        _condition.ValueChanged += Condition_ValueChanged;
        Enabled = _condition.Value;
    }

    private void Condition_ValueChanged(ICondition condition) { Enabled = _condition.Value; }

    public override void Execute()
    {
        // The pattern needs the concrete MaintenanceSession type to call CommitChanges on it. A
        // null session, or a session of another IMaintenanceSession type, is skipped.
        if (_tmmService.ActiveMaintenanceSession is MaintenanceSession maintenanceSession)
        {
            maintenanceSession.CommitChanges();
            ITranslationMemoryLanguageDirectionManagementObject languageDirection = maintenanceSession.TmLanguageDirectionManagementObject;
            // All three are cleared before SearchFirstPage: a null filter together with null
            // source and target texts leaves the search unrestricted.
            languageDirection.CurrentFilter = null;
            languageDirection.FilterSourceText = null;
            languageDirection.FilterTargetText = null;
            // This call passes no argument, unlike ApplyFilterCommand, which passes true.
            maintenanceSession.SearchFirstPage();
        }
    }
}
