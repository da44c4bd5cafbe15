using System.ComponentModel;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// Progress of an upload and check-in; through Cancel, a handler can ask it to stop.
    /// </summary>
    public class UploadAndCheckinEventArgs : CancelEventArgs
    {
        public int PercentComplete { get; set; }
        public string Message { get; set; }
    }
}
