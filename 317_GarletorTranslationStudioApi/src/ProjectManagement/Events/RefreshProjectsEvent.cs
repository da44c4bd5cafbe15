namespace Garletor.TranslationStudio.Api.ProjectManagement.Events
{
    /// <summary>
    /// Event that is triggered when we wish to refresh the project view.
    /// </summary>
    /// <example>
    /// in the example, the View will subscribe for this event and update the project view.
    /// You can use this signature to publish the event:
    /// <code>
    /// var ProjectListChanged = new RefreshProjectsEvent();
    /// EventAggregator.GetEvent<RefreshProjectsEvent>().Publish(ProjectListChanged);
    /// </code>
    /// </example>
    public class RefreshProjectsEvent
    {
    }
}
