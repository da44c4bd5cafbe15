/*
 * Cancelable progress data for a transfer, carrying byte counts for the current file and for the
 * whole transfer, plus the current file name.
 */
using System.ComponentModel;

namespace Garletor.ProjectApi.Server
{
    public class DataTransferEventArgs : CancelEventArgs
    {
        public string Filename { get; set; }
        public long FileBytesTransferred { get; set; }
        public long FileTotalBytes { get; set; }
        public long BytesTransferred { get; set; }
        public long TotalBytes { get; set; }
    }
}
