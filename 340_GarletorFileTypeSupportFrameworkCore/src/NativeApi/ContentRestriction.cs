namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Which content a writer is to write.
    /// </summary>
    public enum ContentRestriction
    {
        NoRestriction,
        Source,
        Target,
        SourceOnly,
        TargetOnly,
        SourceReadOnly,
        ReadOnly,
        Preview,
        Bilingual,
        OutputContent,
        ContentToBeTranslated,
        TargetContent,
        TargetContentReplacement,
        TranslatableOnly
    }
}
