namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// How far the text around a match matched too.
    /// </summary>
    public enum TextContextMatchLevel
    {
        None,
        Source,
        SourceAndTarget,
        SourceOnly = Source
    }
}
