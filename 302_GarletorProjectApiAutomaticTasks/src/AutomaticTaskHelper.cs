using System;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// What the automatic tasks' reports have in common.
    /// </summary>
    internal static class AutomaticTaskHelper
    {
        /// <summary>
        /// The run time of a task as its reports show it, hours:minutes:seconds (hours going past
        /// 24); empty when the task did not record one.
        /// </summary>
        public static string FormatTaskRunTime(TimeSpan? taskRunTime)
        {
            if (!taskRunTime.HasValue)
            {
                return string.Empty;
            }
            TimeSpan runTime = taskRunTime.Value;
            return string.Format("{0:00}:{1:00}:{2:00}", (int)runTime.TotalHours, runTime.Minutes, runTime.Seconds);
        }
    }
}
