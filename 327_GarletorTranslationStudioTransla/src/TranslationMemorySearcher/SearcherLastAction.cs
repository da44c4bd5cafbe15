/*
 * Names each searcher operation; None is 0, so an unset field reads as None.
 */
namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemorySearcher
{
	internal enum SearcherLastAction
	{
		None = 0,
		SearchFirstPage,
		SearchNextPage,
		SearchPreviousPage,
		RefreshCurrentPage,
		SearchLastPage,
		SearchCertainPage
	}
}
