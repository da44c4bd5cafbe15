/*
 * Holds a default maximum segment length of 10 and the key name of a match-repair app setting.
 */
using Garletor.ProjectApi.Translation.Api;

namespace Garletor.ProjectApi.Translation
{
    internal class Constants
    {
        public const int DefaultMaxSegmentLength = 10;
        public const string MatchRepairMaxSegmentLengthAppSetting = "MatchRepairMaxSegmentLength";
    }
}
