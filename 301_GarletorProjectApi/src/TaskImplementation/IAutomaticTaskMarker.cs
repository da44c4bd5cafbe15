namespace Garletor.ProjectApi.TaskImplementation
{
    /// <summary>
    /// A light description of an automatic task that a plug-in registers in the container: it tells
    /// what the task is without loading it; the type that does the work
    /// (<see cref="IAutomaticTaskMetaData.HeavyTaskType"/>) is only built when the task runs.
    /// </summary>
    public interface IAutomaticTaskMarker
    {
        IAutomaticTaskMetaData AutomaticTaskMetaData { get; }
    }
}
