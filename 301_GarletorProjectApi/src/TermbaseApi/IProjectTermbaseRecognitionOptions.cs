namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// How terms of the project's termbases are recognised in the text.
    /// </summary>
    public interface IProjectTermbaseRecognitionOptions
    {
        bool ShowWithNoAvailableTranslation { get; set; }

        int MinimumMatchValue { get; set; }

        int SearchDepth { get; set; }

        TermbaseSearchOrder SearchOrder { get; set; }

        bool AllowOverlappingTerms { get; set; }

        bool EnableTwoLetterTermRecognition { get; set; }

        bool MatchCaseTerms { get; set; }

        bool ShowSynonyms { get; set; }
    }
}
