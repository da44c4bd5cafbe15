using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Core.Processing.Processors.PerfectMatch.BcmData;
using Garletor.FileTypeSupport.Framework.Core.Utilities;

namespace Garletor.Core.Processing.Processors.PerfectMatch
{
    /// <summary>
    /// Chooses which segment status transferred segments get, and decides which old statuses can be
    /// transferred.
    /// </summary>
    public enum PmStatusV2
    {
        /// <summary>
        /// Set all PM segments to PM status
        /// </summary>
        PMOnly = 0,
        /// <summary>
        /// Set all PM segments to the locked status
        /// </summary>
        PmAndLocked = 1,
        /// <summary>
        /// leave the status as it is
        /// </summary>
        KeepOriginal = 2
    }

    /// <summary>
    /// Decides whether the given target segment may be overwritten.
    /// </summary>
    public delegate bool ValidateSegmentOverwriteDelegate(Garletor.FileTypeSupport.Framework.BilingualApi.ISegment targetSegment);

    public delegate bool ValidateSegmentOverwriteDelegate2(Garletor.Core.Bcm.BcmModel.Segment targetSegment);
}
