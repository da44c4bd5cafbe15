namespace Garletor.ProjectApi
{
    /// <summary>
    /// A project file that a file type needs beside the file it reads.
    /// </summary>
    public interface IAuxiliaryFile : ILanguageFile, IProjectFile, IObjectWithSettings
    {
    }
}
