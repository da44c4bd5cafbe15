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

        /// <summary>
        /// Gives a source file whose first version is a bilingual file the native file it was made from (its
        /// dependency file, at <paramref name="nativeFilePath"/>) as its first version.
        /// </summary>
        void AddNativeFileVersionForSourceFile(IProject project, ITranslatableFile translatableFile, string nativeFilePath);
    }
}
