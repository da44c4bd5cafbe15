namespace Garletor.ProjectApi.Implementation.Xml
{
    /// <summary>
    /// Where a field chosen for a termbase's hits stands: the entry's (general) fields, the source language's and its
    /// terms', and the target language's (Unspecified) and its terms' (Entry).
    /// </summary>
    public enum SelectedFieldLevel
    {
        Unspecified,
        General,
        Entry,
        Language,
        Term
    }
}
