/*
 * Exposes whether the telemetry service is enabled, read once at construction, and a command that
 * saves feedback through that service.
 */
using System.Windows.Input;
using MideLix.ProjectManagement.UI.Commands;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    public class ManagerFeedbackViewModel
    {
        public ManagerFeedbackViewModel(IManagerViewTelemetryService managerViewTelemetryService)
        {
            IsTelemetryEnabled = managerViewTelemetryService.IsEnabled;

            SaveFeedbackCommand = new ManagerViewFeedbackCommand(managerViewTelemetryService);
        }

        public ICommand SaveFeedbackCommand { get; private set; }
        public bool IsTelemetryEnabled { get; private set; }
    }
}
