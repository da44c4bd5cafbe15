namespace Garletor.ProjectApi.AutomaticTasks.ProjectTm
{
    /// <summary>
    /// A delegate for handling the cancellation of a task
    /// </summary>
    public delegate void TaskCancelledDelegate();
}
