/*
 * Adds to MatchingStrategy a merging depth fixed at construction; MergingStrategy uses it to cap
 * each merged run at MergingDepth plus one segment matchables.
 */
using Garletor.Core.Processing.Processors.PerfectMatch.MarkupData;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MatchTools
{
    internal abstract class MergingStrategyBase: MatchingStrategy
    {
        protected int MergingDepth { get; private set; }

        protected MergingStrategyBase(IMatchablesProvider oldData, IMatchablesProvider newData, int mergingDepth)
            : base(oldData, newData)
        {
            MergingDepth = mergingDepth;
        }
    }
}
