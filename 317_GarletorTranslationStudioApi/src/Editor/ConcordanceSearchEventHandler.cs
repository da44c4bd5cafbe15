namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Represents the method that will handle the concordance search events on <see cref="IEditorTranslationProvider"/>.
    /// </summary>
    /// <param name="results">The concordance search results.</param>
    public delegate void ConcordanceSearchEventHandler(IConcordanceSearchResults results);
}
