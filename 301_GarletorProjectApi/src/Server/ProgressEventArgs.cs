/*
 * General cancelable progress report with a percentage and a description of the current step.
 */
using System.ComponentModel;

namespace Garletor.ProjectApi.Server
{
    public class ProgressEventArgs : CancelEventArgs
    {
        public int PercentComplete { get; set; }
        public string CurrentOperationDescription { get; set; }
    }
}
