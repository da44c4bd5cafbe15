namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Whether a dependency file is kept with the bilingual file or only referred to.
    /// </summary>
    public enum DependencyFileLinkOption
    {
        Embed,
        ReferenceRelative,
        Reference
    }
}
