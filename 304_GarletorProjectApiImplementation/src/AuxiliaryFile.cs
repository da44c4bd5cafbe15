namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A project file another file's file type needs beside it.
    /// </summary>
    public class AuxiliaryFile : LanguageFile, IAuxiliaryFile
    {
        internal AuxiliaryFile(Project project, Xml.ProjectFile xmlProjectFile, Xml.LanguageFile xmlLanguageFile)
            : base(project, xmlProjectFile, xmlLanguageFile)
        {
        }
    }
}
