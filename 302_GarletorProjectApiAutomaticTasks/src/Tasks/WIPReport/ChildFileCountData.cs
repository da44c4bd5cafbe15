/*
 * Pairs a child file's name with its array of count data.
 */
using Garletor.ProjectAutomation.Core;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.WIPReport
{
    internal class ChildFileCountData
    {
        public string FileName { get; set; }
        public CountData[] CountData { get; set; }
    }
}
