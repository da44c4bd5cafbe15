/*
 * Cancelable progress report holding a percentage and a text describing the step currently
 * running.
 */
using System.ComponentModel;

namespace Garletor.ProjectApi.Server
{
    public class DownloadProjectPackageEventArgs : CancelEventArgs
    {
        public int PercentComplete { get; set; }
        public string CurrentOperationDescription { get; set; }
    }
}
