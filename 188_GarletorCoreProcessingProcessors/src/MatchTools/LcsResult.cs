/*
 * Holds the length and start offsets of the longest common run that LcsStrategy finds.
 */
namespace Garletor.Core.Processing.Processors.PerfectMatch.MatchTools
{
    internal class LcsResult
    {
        internal int Length { get; set; }
        internal int LeftOffset { get; set; }
        internal int RightOffset { get; set; }
    }
}
