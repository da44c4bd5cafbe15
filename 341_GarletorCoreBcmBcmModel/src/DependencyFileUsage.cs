namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// What a dependency file is needed for.
    /// </summary>
    public enum DependencyFileUsage
    {
        None,
        Extraction,
        Generation,
        Final,
        Source
    }
}
