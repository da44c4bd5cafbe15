/*
 * Holds the ordered runs built by MarginalElementsVisitor and replays them, in order, to an
 * IntermediateContentVisitor through each run's AcceptVisitor.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent
{
    internal class IntermediateMarginalContent
    {
        private readonly List<MarginalRun> _marginalRuns;

        public IntermediateMarginalContent(List<MarginalRun> marginalRuns)
        {
            _marginalRuns = marginalRuns;
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the stored run list through it.
        /// </summary>
        public List<MarginalRun> GetRuns() => _marginalRuns.ToList();

        public void AcceptVisitor(IntermediateContentVisitor visitor)
        {
            foreach (var marginalRun in _marginalRuns)
            {
                marginalRun.AcceptVisitor(visitor);
            }
        }
    }
}
