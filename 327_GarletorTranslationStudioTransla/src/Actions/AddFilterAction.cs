/*
 * An action whose Enabled state follows a condition on the active maintenance session. OnInit
 * subscribes to the condition's changes and copies its current value. Execute adds a new filter to
 * the session's language direction and makes it the current one.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions;

/// <summary>
/// Adds a new filter (not saved yet) to the active maintenance session's language direction and makes it the current
/// one.
/// </summary>
internal class AddFilterAction : AbstractAction
{
    private readonly IActiveMaintenanceSessionCondition _condition;
    private readonly ITranslationMemoryManagementService _tmmService;

    public AddFilterAction(IActiveMaintenanceSessionCondition condition, ITranslationMemoryManagementService tmmService)
    {
        _condition = condition;
        _tmmService = tmmService;
    }

    protected override void OnInit()
    {
        base.OnInit();

        // The handler is subscribed before Value is read, so a change that comes after this point
        // still reaches Enabled.
        _condition.ValueChanged += Condition_ValueChanged;
        Enabled = _condition.Value;
    }

    private void Condition_ValueChanged(ICondition condition)
    {
        Enabled = _condition.Value;
    }

    public override void Execute()
    {
        // The null-conditional here and the null check below make Execute do nothing when no
        // session is active, even if Enabled is out of date.
        IMaintenanceSession maintenanceSession = _tmmService?.ActiveMaintenanceSession;
        if (maintenanceSession != null)
        {
            ITranslationMemoryLanguageDirectionManagementObject maintenanceObject = maintenanceSession.TmLanguageDirectionManagementObject;
            maintenanceObject.CurrentFilter = maintenanceObject.AddNewFilter();
        }
    }
}
