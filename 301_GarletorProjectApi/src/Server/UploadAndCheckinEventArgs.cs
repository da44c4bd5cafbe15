using System.ComponentModel;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// How far the upload and check-in of a published project's files came; a handler sets Cancel to stop the
    /// upload.
    /// </summary>
    public class UploadAndCheckinEventArgs : CancelEventArgs
    {
        public string Message { get; set; }

        public int PercentComplete { get; set; }
    }
}
