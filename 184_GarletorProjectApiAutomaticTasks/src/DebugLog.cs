/*
 * Debug-only logging helpers. Every method carries [Conditional("DEBUG")], so calls to them,
 * arguments included, exist only in builds that define DEBUG. LogTaskFileWordCounts formats a
 * processor's segment counts for each match category into one line.
 */
using System.Diagnostics;
using System.Text;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
  internal static class DebugLog
  {
    public static bool EnableConditionalLog { get; set; }
    [Conditional("DEBUG")]
    public static void ConditionalLog(string info, params object[] args)
    {
    }
    [Conditional("DEBUG")]
    public static void Log(string info, params object[] args)
    {
    }
    [Conditional("DEBUG")]
    public static void LogTaskFileWordCounts(int fileIndex, string message, AnalysisContentProcessorX processor)
    {
      var taskFileWordCounts = processor.TaskFileWordCounts;
      var sb = new StringBuilder(message);
      sb.Append(":").Append(fileIndex).Append(":");
      sb.AppendFormat("Context={0}, repetition={1}, cross={2}, 100%={3},",
        taskFileWordCounts.InContextExact.Segments, taskFileWordCounts.InternalRepetitions.Segments,
        taskFileWordCounts.CrossFileRepetitions.Segments, taskFileWordCounts.Exact.Segments);
      // The loop bound comes from the executing file's Fuzzy statistics, yet it indexes
      // taskFileWordCounts.Fuzzy, so that array must be at least as long.
      for (int i = 0; i < processor.ExecutingTaskFile.TranslatableFile.AnalysisStatistics.Fuzzy.Length; ++i)
      {
        // The placeholders are swapped on purpose: the band minimum goes first, so a band starting
        // at 75 with 12 segments prints "75% = 12, ".
        sb.AppendFormat("{1}% = {0}, ", taskFileWordCounts.Fuzzy[i].Segments, taskFileWordCounts.Fuzzy[i].Band.MinimumMatchValue);
      }
      sb.AppendFormat("new={0}, total={1}",
        taskFileWordCounts.New.Segments, taskFileWordCounts.Total.Segments);
    }
  }
}
