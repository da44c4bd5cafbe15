namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Specifies the search mode to be used when sorting 
    /// the returned segment matches.
    /// </summary>
    public enum SearchMode
    {
        /// <summary>
        /// Explicit values from 0 to 5 select the search strategy that produces the returned
        /// segment matches.
        /// </summary>
        ExactSearch = 0, // 0x00000000
        NormalSearch = 1, // 0x00000001
        FullSearch = 2, // 0x00000002
        ConcordanceSearch = 3, // 0x00000003
        TargetConcordanceSearch = 4, // 0x00000004
        DuplicateSearch = 5, // 0x00000005
    }
}
