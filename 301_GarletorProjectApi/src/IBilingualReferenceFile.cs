namespace Garletor.ProjectApi
{
    /// <summary>
    /// A bilingual file from an earlier translation, used as a reference for a translatable file.
    /// </summary>
    public interface IBilingualReferenceFile : IProjectFile, IObjectWithSettings
    {
    }
}
