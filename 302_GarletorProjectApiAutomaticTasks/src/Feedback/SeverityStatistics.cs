/*
 * Pairs a penalty total with an occurrence count for a severity.
 */
namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
    public class SeverityStatistics
    {
        public int Penalty;
        public int Count;
    }
}
