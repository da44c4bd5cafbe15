/*
 * Cancelable progress data for a file transfer with byte counts for the current file and the whole
 * transfer; ToDataTransferEventArgs copies it field by field.
 */
using System.ComponentModel;

namespace Garletor.ProjectApi.Server
{
    public class FileTransferEventArgs : CancelEventArgs
    {
        public string Filename { get; set; }
        public long FileBytesTransferred { get; set; }
        public long FileTotalBytes { get; set; }
        public long BytesTransferred { get; set; }
        public long TotalBytes { get; set; }
    }
}
