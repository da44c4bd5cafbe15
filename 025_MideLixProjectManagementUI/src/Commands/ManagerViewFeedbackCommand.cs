/*
 * Always-enabled command that passes a ManagerViewFeedback parameter to the telemetry service; any
 * other parameter, including null, is ignored. It passes null to the base constructor, where
 * OpenInSeparateTabCommand passes a project management service.
 */
using Garletor.Desktop.Platform.Controls.Controls;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.Commands;

public class ManagerViewFeedbackCommand : AbstractProjectCommand
{
    private readonly IManagerViewTelemetryService _managerViewTelemetryService;

    public ManagerViewFeedbackCommand(IManagerViewTelemetryService managerViewTelemetryService) : base(null)
    {
        _managerViewTelemetryService = managerViewTelemetryService;
    }


    public override bool CanExecute(object parameter)
    {
        return true;
    }

    public override void Execute(object parameter)
    {
        if (parameter is ManagerViewFeedback feedback)
        {
            _managerViewTelemetryService.TrackFeedback(feedback);
        }
    }
}
