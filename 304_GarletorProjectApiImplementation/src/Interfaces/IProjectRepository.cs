namespace Garletor.ProjectApi.Implementation.Interfaces
{
    /// <summary>
    /// Where a project keeps its data.
    /// </summary>
    public interface IProjectRepository : IProjectConfigurationRepository
    {
        /// <summary>
        /// The full path of the project file.
        /// </summary>
        string ProjectFilePath { get; }

        /// <summary>
        /// Writes the project's data to its store.
        /// </summary>
        void Save();
    }
}
