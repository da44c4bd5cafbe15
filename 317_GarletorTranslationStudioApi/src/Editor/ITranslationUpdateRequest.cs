namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Asks for segments of a document to be added to the translation memories of its update cascade.
    /// </summary>
    public interface ITranslationUpdateRequest
    {
        ITranslatableDocument TranslatableDocument { get; }

        ITranslationUpdateSegment[] DocumentSegments { get; }

        /// <summary>
        /// Add the translations as new units beside those the memories hold for the same source.
        /// </summary>
        bool AddAsNewTranslation { get; }

        /// <summary>
        /// True when the update comes from a whole document rather than from one segment being confirmed.
        /// </summary>
        bool DocumentUpdate { get; }
    }
}
