/*
 * Tracks feedback from the manager view, with a flag telling whether tracking is enabled.
 */
using Garletor.Desktop.Platform.Controls.Controls;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IManagerViewTelemetryService
    {
        bool IsEnabled { get; }

        void TrackFeedback(ManagerViewFeedback feedback);
    }
}
