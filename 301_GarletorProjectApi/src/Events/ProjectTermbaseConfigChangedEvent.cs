namespace Garletor.ProjectApi.Events
{
    /// <summary>
    /// Published when the termbase configuration of a project changed, so that the term windows load its termbases
    /// again.
    /// </summary>
    public class ProjectTermbaseConfigChangedEvent
    {
    }
}
