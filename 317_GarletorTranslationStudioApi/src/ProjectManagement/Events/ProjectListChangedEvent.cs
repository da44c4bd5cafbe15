namespace Garletor.TranslationStudio.Api.ProjectManagement.Events
{
    /// <summary>
    /// Event that is triggered when a project is removed from the ProjectView
    /// </summary>
    /// <example>
    /// in the example, the View will subscribe for this event and update the project view
    /// after a project is removed.
    /// You can use this signature to publish the event:
    /// <code>
    /// var ProjectListChanged = new ProjectListChangedEvent();
    /// EventAggregator.GetEvent<ProjectListChangedEvent>().Publish(ProjectListChanged);
    /// </code>
    /// </example>
    public class ProjectListChangedEvent
    {
    }
}
