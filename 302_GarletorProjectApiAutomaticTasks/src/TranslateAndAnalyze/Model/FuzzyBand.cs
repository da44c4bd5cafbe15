/*
 * A fuzzy band bounded by minimum and maximum match values, both integers.
 */
using Garletor.ProjectApi.Implementation;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class FuzzyBand
    {
        public int MinimumMatchValue { get; set; }
        public int MaximumMatchValue { get; set; }
    }
}
