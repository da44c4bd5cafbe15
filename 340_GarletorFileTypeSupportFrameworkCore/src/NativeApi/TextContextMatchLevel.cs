namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// How far the text around a match matched too.
    /// </summary>
    public enum TextContextMatchLevel
    {
        None,
        Source,
        SourceAndTarget,
        SourceOnly = Source,
        SourceAndTargetMatch = SourceAndTarget
    }
}
