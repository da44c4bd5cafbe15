/*
 * Splits repair preparation into two calls: BeginPrepareRepairs takes the segments, alignment and
 * settings and returns DeferredPreparationResults, which EndPrepareRepairs turns into repair
 * operation details.
 */
using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.LanguagePlatform.Core;
using System.Collections.Generic;

namespace Garletor.Core.MatchRepair.Core
{
    public interface IDeferredMatchRepairer : IMatchRepairer
    {
        DeferredPreparationResults BeginPrepareRepairs(Segment docSegment, Segment proposalSource,
                        Segment proposalTarget, LiftAlignedSpanPairSet alignmentData,
                        MatchRepairSettings settings);

        /// <summary>
        /// Takes the results object that BeginPrepareRepairs returned.
        /// </summary>
        List<RepairOperationDetails> EndPrepareRepairs(DeferredPreparationResults results);
    }
}
