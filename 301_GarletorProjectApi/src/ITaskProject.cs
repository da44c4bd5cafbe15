using Garletor.Core.Settings;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Represents a task which works on a project
    /// </summary>
    public interface ITaskProject : ITaskEntity
    {
        /// <summary>
        /// The project this task works on.
        /// </summary>
        IProject Project { get; }
    }
}
