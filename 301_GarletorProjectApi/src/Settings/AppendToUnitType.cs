namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// Where the pseudo-translate task puts its start and end strings. The task and the settings
    /// page name the two choices in their own words: those names are aliases of one value.
    /// </summary>
    public enum AppendToUnitType
    {
        Segment = 0,
        AppendToSegment = Segment,
        Paragraph = 1,
        AppendToParagraphUnit = Paragraph
    }
}
