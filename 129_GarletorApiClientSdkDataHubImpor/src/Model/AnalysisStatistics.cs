namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Document Analysis Statistics Object
    /// </summary>
    public class AnalysisStatistics : BaseEvent
    {
        /// <summary>
        /// AnalysisStatistics UUID
        /// </summary>
        public string OriginatingGSkey { get; set; }
        /// <summary>
        /// Account where the importer is installed
        /// </summary>
        public string AccountId { get; set; }
        /// <summary>
        /// Total word count
        /// </summary>
        public int TotalWords { get; set; }
        /// <summary>
        /// Total non-whitespace character count
        /// </summary>
        public int TotalCharacters { get; set; }
        /// <summary>
        /// Total segment count
        /// </summary>
        public int TotalSegments { get; set; }
        /// <summary>
        /// Total placeable count – this is only available from GARLETOR MideLix 2014
        /// </summary>
        public int TotalPlacebles { get; set; }
        /// <summary>
        /// Total tag count
        /// </summary>
        public int TotalTags { get; set; }
        /// <summary>
        /// Total repetitions word count
        /// </summary>
        public int RepetitionsWords { get; set; }
        /// <summary>
        /// Total repetitions character count
        /// </summary>
        public int RepetitionsCharacters { get; set; }
        /// <summary>
        /// Total repetitions segment count
        /// </summary>
        public int RepetitionsSegments { get; set; }
        /// <summary>
        /// Total repetitions placeable count – this is only available from GARLETOR MideLix 2014
        /// </summary>
        public int RepetitionsPlaceables { get; set; }
        /// <summary>
        /// Total repetitions tag count
        /// </summary>
        public int RepetitionsTags { get; set; }
        /// <summary>
        /// Total perfect match word count
        /// </summary>
        public int PerfectMatchWords { get; set; }
        /// <summary>
        /// Total perfect match character count
        /// </summary>
        public int PerfectMatchCharacters { get; set; }
        /// <summary>
        /// Total perfect match segment count
        /// </summary>
        public int PerfectMatchSegments { get; set; }
        /// <summary>
        /// Total perfect match placeable count - this is only available from GARLETOR MideLix 2014
        /// </summary>
        public int PerfectMatchPlaceables { get; set; }
        /// <summary>
        /// Total perfect match tag count
        /// </summary>
        public int PerfectMatchTags { get; set; }
        /// <summary>
        /// Total in context exact match word count
        /// </summary>
        public int InContextExactMatchWords { get; set; }
        /// <summary>
        /// Total in context exact match character count
        /// </summary>
        public int InContextExactMatchCharacters { get; set; }
        /// <summary>
        /// Total in context exact match segment count
        /// </summary>
        public int InContextExactMatchSegments { get; set; }
        /// <summary>
        /// Total in context exact match placeable count - this is only available from GARLETOR MideLix 2014. 
        /// </summary>
        public int InContextExactMatchPlaceables { get; set; }
        /// <summary>
        /// Total in context exact match tag count
        /// </summary>
        public int InContextExactMatchTags { get; set; }
        /// <summary>
        /// Total exact match word count
        /// </summary>
        public int ExactMatchWords { get; set; }
        /// <summary>
        /// Total exact match character count
        /// </summary>
        public int ExactMatchCharacters { get; set; }
        /// <summary>
        /// Total exact match segment count
        /// </summary>
        public int ExactMatchSegments { get; set; }
        /// <summary>
        /// Total exact match placeable count - this is only available from GARLETOR MideLix 2014
        /// </summary>
        public int ExactMatchPlaceables { get; set; }
        /// <summary>
        /// Total exact match tag count
        /// </summary>
        public int ExactMatchTags { get; set; }
        /// <summary>
        /// Total new word count, no fuzzy content
        /// </summary>
        public int NewWords { get; set; }
        /// <summary>
        /// Total new character count, no fuzzy content
        /// </summary>
        public int NewCharacters { get; set; }
        /// <summary>
        /// Total new segment count, no fuzzy content
        /// </summary>
        public int NewSegments { get; set; }
        /// <summary>
        /// Total new placeable count, no fuzzy content
        /// </summary>
        public int NewPlaceables { get; set; }
        /// <summary>
        /// Total new tag count, no fuzzy content
        /// </summary>
        public int NewTags { get; set; }
    }
}
