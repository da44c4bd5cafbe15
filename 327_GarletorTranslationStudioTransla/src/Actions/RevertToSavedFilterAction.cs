/*
 * An action enabled while the current filter can be reverted. Execute hands the session's current
 * filter to its language direction's RevertFilterToSaved.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions;

/// <summary>
/// Takes back the edits to the active maintenance session's current filter since it was saved.
/// </summary>
internal class RevertToSavedFilterAction : AbstractAction
{
    private readonly ICanRevertCurrentFilterCondition _condition;
    private readonly ITranslationMemoryManagementService _tmmService;

    public RevertToSavedFilterAction(ICanRevertCurrentFilterCondition condition, ITranslationMemoryManagementService tmmService)
    {
        _condition = condition;
        _tmmService = tmmService;
    }

    protected override void OnInit()
    {
        base.OnInit();

        // Value is copied right after subscribing, so the action starts in step with the condition
        // and then follows its changes.
        _condition.ValueChanged += Condition_ValueChanged;
        Enabled = _condition.Value;
    }

    private void Condition_ValueChanged(ICondition condition)
    {
        Enabled = _condition.Value;
    }

    public override void Execute()
    {
        // A missing service or an inactive session makes Execute a no-op, whatever Enabled shows.
        IMaintenanceSession maintenanceSession = _tmmService?.ActiveMaintenanceSession;
        if (maintenanceSession != null)
        {
            ITranslationMemoryLanguageDirectionManagementObject maintenanceObject = maintenanceSession.TmLanguageDirectionManagementObject;
            // The current filter is read from the same language direction that reverts it.
            maintenanceObject.RevertFilterToSaved(maintenanceObject.CurrentFilter);
        }
    }
}
