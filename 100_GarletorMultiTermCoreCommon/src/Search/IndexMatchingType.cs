/*
 * Two ways to pick indexes; UseIndexName, being zero, is the default.
 */
namespace Garletor.MultiTerm.Core.Common.Search
{
    public enum IndexMatchingType
    {
        UseIndexName = 0,
        GuessIndex = 1
    }
}
