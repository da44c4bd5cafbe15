namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Which content a writer is to write. The filters name the source and the target output by the names of more than
    /// one version of the framework; those names stand for the same value.
    /// </summary>
    public enum ContentRestriction
    {
        NoRestriction,
        Source,
        Target,
        SourceOnly = Source,
        TargetOnly = Target,
        SourceReadOnly = 3,
        ReadOnly,
        Preview,
        Bilingual = Target,
        OutputContent = Target,
        ContentToBeTranslated = 6,
        TargetContent = Target,
        TargetContentReplacement = Target,
        TranslatableOnly = 7
    }
}
