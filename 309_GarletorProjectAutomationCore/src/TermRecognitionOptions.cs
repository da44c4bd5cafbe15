namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// How terms of the termbases are recognized in the documents of a project.
    /// </summary>
    public class TermRecognitionOptions
    {
        public TermRecognitionOptions()
        {
            MinimumMatchValue = 70;
            SearchDepth = 200;
            SearchOrder = TermbaseSearchOrder.Parallel;
        }

        /// <summary>
        /// How closely (percent) a text must match a term to be recognized.
        /// </summary>
        public int MinimumMatchValue { get; set; }

        /// <summary>
        /// How many terms a search may return at most.
        /// </summary>
        public int SearchDepth { get; set; }

        /// <summary>
        /// Whether all termbases are searched, or one after another until one has a hit.
        /// </summary>
        public TermbaseSearchOrder SearchOrder { get; set; }

        /// <summary>
        /// Whether terms without a translation in the target language are shown too.
        /// </summary>
        public bool ShowWithNoAvailableTranslation { get; set; }

        /// <summary>
        /// Whether terms found inside longer terms are shown too.
        /// </summary>
        public bool AllowOverlappingTerms { get; set; }
    }
}
