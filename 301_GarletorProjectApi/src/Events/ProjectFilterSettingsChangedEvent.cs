namespace Garletor.ProjectApi.Events
{
    /// <summary>
    /// Published when the file type settings of a project change, so that what depends on them (the quick tags the
    /// editor offers for a document …) is read again.
    /// </summary>
    public class ProjectFilterSettingsChangedEvent
    {
    }
}
