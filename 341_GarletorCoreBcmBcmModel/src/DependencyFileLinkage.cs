namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// Whether a dependency file is kept in the document or only referred to.
    /// </summary>
    public enum DependencyFileLinkage
    {
        Embed,
        ReferenceRelative,
        Reference
    }
}
