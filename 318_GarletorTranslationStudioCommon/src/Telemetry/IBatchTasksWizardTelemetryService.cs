/*
 * Records telemetry for a batch task template together with its project type.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Telemetry
{
    public interface IBatchTasksWizardTelemetryService
    {
        void RecordBatchTasksTelemetryData(ITaskTemplate taskTemplate, ProjectType projectType);
    }
}
