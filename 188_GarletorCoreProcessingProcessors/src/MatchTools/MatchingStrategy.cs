/*
 * Base for the matching strategies: holds both providers, and FindMatches returns a count whose
 * unit each strategy defines.
 */
namespace Garletor.Core.Processing.Processors.PerfectMatch.MatchTools
{
    internal abstract class MatchingStrategy
    {
        protected IMatchablesProvider _oldData;
        protected IMatchablesProvider _newData;

        protected MatchingStrategy(IMatchablesProvider oldData, IMatchablesProvider newData)
        {
            _oldData = oldData;
            _newData = newData;
        }

        internal abstract int FindMatches();
    }
}
