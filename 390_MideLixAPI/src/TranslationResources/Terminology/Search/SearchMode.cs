/*
 * The mode that ITerminologyProvider.Search takes for matching the text it is given.
 */
namespace MideLix.API.TranslationResources.Terminology.Search
{
    public enum SearchMode
    {
        Normal,
        Fuzzy,
        FullText
    }
}
