/*
 * Tracks project creation and migration telemetry, taking the duration as a string and, for a
 * migration, a due date.
 */
using System;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Telemetry
{
    public interface IProjectWizardTelemetryService
    {
        void TrackProjectCreationTelemetryEvents(string duration, IProject project);
        void TrackProjectMigrationTelemetryEvents(string duration, DateTime lcProjectDueDateTime, IProject project);
    }
}
