namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A project file given to translators for reference.
    /// </summary>
    public class ReferenceFile : LanguageFile, IReferenceFile
    {
        internal ReferenceFile(Project project, Xml.ProjectFile xmlProjectFile, Xml.LanguageFile xmlLanguageFile)
            : base(project, xmlProjectFile, xmlLanguageFile)
        {
        }
    }
}
