using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace OpenAI.Provider.Model
{
    /// <summary>
    /// Represents a translation that has been adapted.
    /// </summary>
    public class TranslationAdapted
    {
        /// <summary>
        /// Gets or sets the segment ID of the translation.
        /// </summary>
        public string SegmentId { get; set; }

        /// <summary>
        /// Gets or sets the name of the model used for the translation.
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// Gets or sets the original segment before adaptation.
        /// </summary>
        public ISegment OriginalSegment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the translation has been adapted.
        /// </summary>
        public bool IsAdapted { get; set; }
    }
}
