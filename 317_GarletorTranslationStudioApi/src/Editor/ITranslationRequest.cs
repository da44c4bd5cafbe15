using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Describes one translation lookup: the document, the segment pair to translate and
    /// surrounding segment pairs for context.
    /// </summary>
    public interface ITranslationRequest
    {
        /// <summary>
        /// May be null for lookups not tied to a specific document, matching
        /// ITranslationProvider.Document.
        /// </summary>
        ITranslatableDocument Document { get; }
        /// <summary>
        /// The single segment pair the lookup is for, despite the plural name.
        /// </summary>
        ISegmentPair DocumentSegments
		{ get; }
        /// <summary>
        /// Neighbouring segment pairs passed for context.
        /// </summary>
        ISegmentPair[] ContextDocumentSegments { get; }

        /// <summary>
        /// The settings of the lookup: the document's (its project's translation memory settings).
        /// </summary>
        Garletor.Core.Settings.ISettingsBundle SettingsBundle { get; }

        /// <summary>
        /// The properties of the bilingual document the segments are in.
        /// </summary>
        IDocumentProperties DocumentProperties { get; }

    }
}
