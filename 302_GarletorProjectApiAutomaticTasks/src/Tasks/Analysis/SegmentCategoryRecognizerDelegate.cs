namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// A delegate for a method to define the category of internal TM match.
    /// </summary>
    /// <param name="internalMatchResult">The match info <see cref="InternalMatchResult"/> for defining the category</param>
    /// <param name="scoringResult"></param>
    /// <returns>the information about the category of this internal TM match.</returns>
    public delegate SegmentCategoryType SegmentCategoryRecognizerDelegate(InternalMatchResult internalMatchResult,
        int scoringResult);
}
