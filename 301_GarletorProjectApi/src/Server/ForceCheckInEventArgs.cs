/*
 * Cancelable progress report for a forced check-in that carries only a percentage.
 */
using System.ComponentModel;

namespace Garletor.ProjectApi.Server
{
    public class ForceCheckInEventArgs : CancelEventArgs
    {
        public int PercentComplete { get; set; }
    }
}
