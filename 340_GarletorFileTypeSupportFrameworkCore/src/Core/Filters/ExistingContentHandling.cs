namespace Garletor.FileTypeSupport.Framework.Core.Filters
{
    /// <summary>
    /// What a source-to-target copy does with the target content a file already holds.
    /// </summary>
    public enum ExistingContentHandling
    {
        /// <summary>
        /// The source is taken as the translation: every target segment becomes a copy of its source segment,
        /// whatever it held.
        /// </summary>
        CopyTranslation,

        /// <summary>
        /// The target the file holds (a bilingual file's translation) stays; only a target segment, or a target
        /// paragraph, that is empty gets a copy of its source.
        /// </summary>
        NativeSourceToNativeTarget
    }
}
