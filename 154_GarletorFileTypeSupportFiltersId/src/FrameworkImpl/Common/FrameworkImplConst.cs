namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common
{
    /// <summary>
    /// Shared constants for the framework layer: fixed progress-report percentages, the dependency
    /// id of the original file, and the key for the default context code.
    /// </summary>
    public class FrameworkImplConst
    {
        /// <summary>
        /// Progress values are percentages on a 0–100 scale, with PercentDocumentCompleted as the
        /// end point. They are not declared in the order they are reached, so read the value rather
        /// than the declaration position when placing a new stage.
        /// </summary>
        public const float PercentInitial = 1f;
        /// <summary>
        /// Used as an identifier string. Changing it breaks matching against dependencies that were
        /// stored under the old id.
        /// </summary>
        public const string OriginalFileDependencyId = "http://www.garletor.com/Garletor.FileTypeSupport.Filters.Idml/OriginalFile";
        public const string ContextDefaultCode = "ContextDefaultCode";

        /// <summary>
        /// Extract all Styles (Field, Paragraph, Character, Table)
        /// in one pass
        /// </summary>
        public const float PercentExtract = 15;

        /// <summary>
        /// Design map
        /// </summary>
        public const float PercentDesignMap = 17;

        /// <summary>
        /// Graphics
        /// </summary>
        public const float PercentGraphics = 18;

        /// <summary>
        /// Styles
        /// </summary>
        public const float PercentStyles = 20;

        /// <summary>
        /// The percentage at the start of the document processing.
        /// </summary>
        public const float PercentDocumentStart = 3f;

        /// <summary>
        /// The percentage at the completion of all spreads.
        /// </summary>
        public const float PercentSpread = 16f;

        /// <summary>
        /// Stories
        /// </summary>
        public const float PercentStory = 60;

        /// <summary>
        /// The percentage at the completion of the document processing.
        /// </summary>
        public const float PercentDocumentCompleted = 100f;
    }
}
