namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// What an adaptive machine translation result tells of itself in its "analysis" metadata (JSON): the edits
    /// its engine learnt from, none for a new baseline.
    /// </summary>
    public class AdaptiveLearningsResultContract
    {
        public AdaptiveLearningsMetric Metric { get; set; }

        public class AdaptiveLearningsMetric
        {
            public double Edits { get; set; }
        }
    }
}
