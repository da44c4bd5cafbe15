namespace Garletor.ProjectApi
{
    /// <summary>
    /// What all tasks have in common.
    /// </summary>
    public interface ITaskBase
    {
        TaskId Id { get; }

        string Name { get; }


        /// <summary>
        /// The templates the task was created from.
        /// </summary>
        ITaskTemplate[] TaskTemplates { get; }
    }
}
