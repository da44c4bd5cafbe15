namespace Garletor.ProjectApi.Implementation.LanguageCloudTasks
{
    /// <summary>
    /// A manual task of a cloud project: one the program brought in from the cloud, which may or
    /// may not be worked on here, at a stage of the cloud workflow.
    /// </summary>
    public interface ICloudManualTask : IManualTask
    {
        /// <summary>
        /// Whether the task has been brought in from the cloud into the local project.
        /// </summary>
        bool IsImported { get; }

        /// <summary>
        /// Whether the task can be worked on in this program.
        /// </summary>
        bool IsLocallyExecutable { get; }

        /// <summary>
        /// The workflow stage the task's files are opened at.
        /// </summary>
        WorkflowStage WorkflowStage { get; }

        /// <summary>
        /// The template of the cloud workflow the task was made from; its name is what the cloud calls the task.
        /// </summary>
        ITaskTemplate CloudTemplate { get; }
    }
}
