namespace Garletor.ProjectApi
{
    /// <summary>
    /// A project file given to translators for reference only.
    /// </summary>
    public interface IReferenceFile : ILanguageFile, IProjectFile, IObjectWithSettings
    {
    }
}
