namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// Holds data for segment search telemetry
    /// </summary>
    internal class SegmentSearchTelemetryData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SegmentSearchTelemetryData"/> class.
        /// </summary>
        /// <param name="providerId">The provider id.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <param name="sourceLanguageName">Name of the source language.</param>
        /// <param name="targetLanguageName">Name of the target language.</param>
        internal SegmentSearchTelemetryData(string providerId, string providerName, string sourceLanguageName, string targetLanguageName)
        {
            // Counters begin at zero and only grow through the Increment methods; the names
            // identify which provider and language pair the counts belong to.
            ProviderId = providerId;
            ProviderName = providerName;
            SourceLanguageName = sourceLanguageName;
            TargetLanguageName = targetLanguageName;
        }
        /// <summary>
        /// Gets or sets the provider id.
        /// </summary>
        /// <value>
        /// The provider id.
        /// </value>
        internal string ProviderId { get; set; }
        /// <summary>
        /// Gets or sets the name of the provider.
        /// </summary>
        /// <value>
        /// The name of the provider.
        /// </value>
        internal string ProviderName { get; set; }
        /// <summary>
        /// Gets or sets the name of the source language.
        /// </summary>
        /// <value>
        /// The name of the source language.
        /// </value>
        internal string SourceLanguageName { get; set; }
        /// <summary>
        /// Gets or sets the name of the target language.
        /// </summary>
        /// <value>
        /// The name of the target language.
        /// </value>
        internal string TargetLanguageName { get; set; }
        /// <summary>
        /// Gets the word count.
        /// </summary>
        /// <value>
        /// The word count.
        /// </value>
        internal int WordCount { get; private set; }
        /// <summary>
        /// Gets the fragment match word count.
        /// </summary>
        /// <value>
        /// The fragment match word count.
        /// </value>
        internal int FragmentMatchWordCount { get; private set; }
        /// <summary>
        /// Gets the match repair word count.
        /// </summary>
        /// <value>
        /// The match repair word count.
        /// </value>
        internal int MatchRepairWordCount { get; private set; }
        /// <summary>
        /// Increments the word count.
        /// </summary>
        /// <param name="wordCount">The word count.</param>
        internal void IncrementWordCount(int wordCount)
        {
            // Adds to the running total rather than replacing it, so callers pass the words for
            // each segment once; counting a segment twice doubles its share.
            WordCount += wordCount;
        }
        /// <summary>
        /// Increments the matches word count.
        /// </summary>
        /// <param name="fragmentMatchWordCount">The fragment match word count.</param>
        /// <param name="matchRepairWordCount">The match repair word count.</param>
        internal void IncrementMatchesWordCount(int fragmentMatchWordCount, int matchRepairWordCount)
        {
            // Both counters are raised together in one call; pass zero for a category that does
            // not apply to the segment.
            FragmentMatchWordCount += fragmentMatchWordCount;
            MatchRepairWordCount += matchRepairWordCount;
        }
    }
}
