using System.Collections.Generic;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// The translation providers of a project or of one of its language directions, in the order
    /// they are searched.
    /// </summary>
    public class TranslationProviderConfiguration
    {
        public TranslationProviderConfiguration()
        {
            Entries = new List<TranslationProviderCascadeEntry>();
        }

        public List<TranslationProviderCascadeEntry> Entries { get; private set; }

        /// <summary>
        /// For a language direction: whether its own entries are used instead of the project's.
        /// </summary>
        public bool OverrideParent { get; set; }

        /// <summary>
        /// Whether the search stops at the first provider with results.
        /// </summary>
        public bool StopSearchingWhenResultsFound { get; set; }
    }
}
