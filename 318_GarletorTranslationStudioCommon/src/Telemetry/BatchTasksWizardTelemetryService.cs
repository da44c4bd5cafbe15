/*
 * Turns a finished batch task template into telemetry. A composite template is split into its
 * sub-templates, and one "Batch Task Completed" event carrying the task name and project type is
 * sent for each leaf template through the injected telemetry service.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Telemetry
{
    public class BatchTasksWizardTelemetryService: IBatchTasksWizardTelemetryService
    {
	    private readonly ITelemetryService _telemetryService;		

	    public BatchTasksWizardTelemetryService(ITelemetryService telemetryService)
	    {
		    _telemetryService = telemetryService;			
	    }

	    public void RecordBatchTasksTelemetryData(ITaskTemplate taskTemplate, ProjectType projectType)
	    {
		    // The as-cast gives null subtasks both for a plain template and for a null one, so the
		    // null check below is still needed. A composite template with an empty sub-template
		    // list sends no events.
		    var subtasks = (taskTemplate as IComplexTaskTemplate)?.SubTaskTemplates;
		    if (taskTemplate == null)
		    {
			    return;
		    }
		    if (subtasks == null)
		    {
			    RecordBatchTaskTelemetryData(taskTemplate, projectType);
		    }
		    else
		    {
			    foreach (var subTask in subtasks)
			    {
				    RecordBatchTaskTelemetryData(subTask, projectType);
			    }
		    }
	    }

	    private void RecordBatchTaskTelemetryData(ITaskTemplate taskTemplate, ProjectType projectType)
	    {
		    var trackingEvent = new TrackingEvent("Batch Task Completed");
		    trackingEvent.Properties.Add("Task Name", taskTemplate.Name);
		    trackingEvent.Properties.Add("Project Type", projectType.ToString());
		    _telemetryService.TrackEvent(trackingEvent);
	    }
	}
}
