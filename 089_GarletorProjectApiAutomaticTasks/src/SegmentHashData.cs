/*
 * Pairs a source hash with a target hash for one segment; both values stay settable after
 * construction.
 */
namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
    public class SegmentHashData
    {
        public SegmentHashData(string sourceHash, string targetHash)
        {
            SourceHash = sourceHash;
            TargetHash = targetHash;
        }

        public string SourceHash { get; set; }

        public string TargetHash { get; set; }
    }
}
