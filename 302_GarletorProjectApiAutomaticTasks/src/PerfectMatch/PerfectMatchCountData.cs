/*
 * Holds segment counters for perfect match results: total segments and perfect matches. The
 * subclass ties these counts to the translatable file they came from. The parameterless
 * constructor leaves both counts at zero, ready for running sums.
 */
namespace Garletor.ProjectApi.AutomaticTasks.PerfectMatch
{
    internal class PerfectMatchCountData
    {
        public PerfectMatchCountData()
        {
        }

        public PerfectMatchCountData(int totalSegments, int perfectMatches)
        {
            TotalSegments = totalSegments;
            PerfectMatches = perfectMatches;
        }

        public int TotalSegments { get; set; }
        public int PerfectMatches { get; set; }
    }

    internal class PerfectMatchFileAndCountData : PerfectMatchCountData
    {
        public PerfectMatchFileAndCountData(int totalSegments, int perfectMatches, ITranslatableFile translatableFile)
            : base(totalSegments, perfectMatches)
        {
            TranslatableFile = translatableFile;
        }

        public ITranslatableFile TranslatableFile { get; set; }
    }
}
