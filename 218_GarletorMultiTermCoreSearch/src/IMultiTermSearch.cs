/*
 * Declares a paged search across several termbases, with first, next and previous page operations.
 * Each takes the termbases' parameters and returns hit terms, passing search info back through an
 * out array.
 */
using Garletor.MultiTerm.Core.Common.Search;

namespace Garletor.MultiTerm.Core.Search
{
  public interface IMultiTermSearch
  {
    IHitTerm[] Multisearch(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams[] MultiTermSearchParams, out ISearchInfo[] searchInfo);
    IHitTerm[] MultisearchNext(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams[] MultiTermSearchParams, out ISearchInfo[] searchInfo);
    IHitTerm[] MultisearchPrev(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams[] MultiTermSearchParams, out ISearchInfo[] searchInfo);
    /// <summary>
    /// These three repeat the operations above but take one IMultiTermSearchParams instead of an
    /// array.
    /// </summary>
    IHitTerm[] Multisearch(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams MultiTermSearchParams, out ISearchInfo[] searchInfo);
    IHitTerm[] MultisearchNext(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams MultiTermSearchParams, out ISearchInfo[] searchInfo);
    IHitTerm[] MultisearchPrev(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams MultiTermSearchParams, out ISearchInfo[] searchInfo);
  }
}
