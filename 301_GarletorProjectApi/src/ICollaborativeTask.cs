namespace Garletor.ProjectApi
{
    /// <summary>
    /// A task whose files can be added while it is prepared.
    /// </summary>
    /// <typeparam name="TTaskFile">The kind of task file the task holds.</typeparam>
    public interface ICollaborativeTask<TTaskFile> where TTaskFile : ITaskFile
    {
        TTaskFile AddFile(IProjectFile projectFile, FilePurpose purpose);

        /// <summary>
        /// Adds the file as the child of another task file of the task (a file of a merged file).
        /// </summary>
        TTaskFile AddFile(IProjectFile projectFile, FilePurpose purpose, ITaskFile parentTaskFile);
    }
}
