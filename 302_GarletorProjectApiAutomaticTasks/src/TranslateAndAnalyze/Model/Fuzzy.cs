/*
 * A fuzzy range from Min to Max with its counts.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class Fuzzy
    {
        public int Min { get; set; }
        public int Max { get; set; }
        public CountData Count { get; set; }
    }
}
