/*
 * Holds a file name together with the array of count records that belong to it.
 */
namespace Garletor.ProjectApi.AutomaticTasks.WIPReport
{
    internal class ChildFileCountData
    {
        public string FileName { get; set; }

        public ProjectAutomation.Core.CountData[] CountData { get; set; }
    }
}
