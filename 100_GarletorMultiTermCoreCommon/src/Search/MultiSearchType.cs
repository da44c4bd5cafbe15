/*
 * Sequential is zero here, unlike tSearchOrder, so don't cast between them.
 */
namespace Garletor.MultiTerm.Core.Common.Search
{
    public enum MultiSearchType
    {
        Sequential  = 0,
        Hierarchical = 1,
        Parallel = 2
    }
}
