/*
 * Holds only a Language value in a settable property.
 */
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.WIPReport
{
    internal class SegmentCache
    {
        public Language Language { get; set; }
    }
}
