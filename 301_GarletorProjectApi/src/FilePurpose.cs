namespace Garletor.ProjectApi
{
    /// <summary>
    /// What a file is used for in a task; the names match the project file's task file purposes.
    /// </summary>
    public enum FilePurpose
    {
        Invalid,
        Translatable,
        Reference,
        WorkFile,
        Localize,
        /// <summary>
        /// A file every task works on.
        /// </summary>
        ForAllTasks = Translatable,
        /// <summary>
        /// A file only the tasks meant for it take, as a reference.
        /// </summary>
        ForSpecificTasks = Reference
    }
}
