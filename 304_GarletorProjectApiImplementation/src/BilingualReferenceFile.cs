namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A bilingual file of an earlier translation that a translatable file is compared with.
    /// </summary>
    public class BilingualReferenceFile : LanguageFile, IBilingualReferenceFile
    {
        internal BilingualReferenceFile(Project project, Xml.ProjectFile xmlProjectFile, Xml.LanguageFile xmlLanguageFile)
            : base(project, xmlProjectFile, xmlLanguageFile)
        {
        }
    }
}
