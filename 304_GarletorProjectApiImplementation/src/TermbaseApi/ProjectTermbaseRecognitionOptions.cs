/*
 * Holds the settings for recognising terms. The defaults are a minimum match of 70, a search depth
 * of 200 and parallel search, with every flag off.
 */
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi.Implementation.TermbaseApi
{
    /// <summary>
    /// How terms of a project's termbases are recognised.
    /// </summary>
    public class ProjectTermbaseRecognitionOptions : IProjectTermbaseRecognitionOptions
    {
        public ProjectTermbaseRecognitionOptions()
        {
            MinimumMatchValue = 70;
            SearchDepth = 200;
            SearchOrder = TermbaseSearchOrder.Parallel;
        }

        public bool ShowWithNoAvailableTranslation { get; set; }

        public int MinimumMatchValue { get; set; }

        public int SearchDepth { get; set; }

        public TermbaseSearchOrder SearchOrder { get; set; }

        public bool AllowOverlappingTerms { get; set; }

        public bool EnableTwoLetterTermRecognition { get; set; }

        public bool MatchCaseTerms { get; set; }

        public bool ShowSynonyms { get; set; }

        internal ProjectTermbaseRecognitionOptions Copy()
        {
            // Every property is a value type, so the memberwise clone shares nothing with the
            // original.
            return (ProjectTermbaseRecognitionOptions)MemberwiseClone();
        }
    }
}
