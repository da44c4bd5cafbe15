/*
 * Message carrying the current page as a string, set once at construction.
 */
namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions.Events
{
    public class TmPaginationUtils
    {
        public string CurrentPage { get; private set; }

        public TmPaginationUtils(string currentPage)
        {
            CurrentPage = currentPage;
        }
    }
}
