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
        Localize
    }
}
