/*
 * Converts file transfer progress into the DataTransferEventArgs shape by copying each value
 * across.
 */
namespace Garletor.ProjectApi.Server
{
    public static class FileTransferEventArgsExtension
    {
        public static DataTransferEventArgs ToDataTransferEventArgs(this FileTransferEventArgs e)
        {
            // A separate object is built, so setting Cancel on the result leaves e.Cancel
            // unchanged; a caller must copy it back if cancelling should reach the source.
            return new DataTransferEventArgs
            {
                BytesTransferred = e.BytesTransferred,
                TotalBytes = e.TotalBytes,
                FileBytesTransferred = e.FileBytesTransferred,
                Filename = e.Filename,
                FileTotalBytes = e.FileTotalBytes,
                Cancel = e.Cancel
            };
        }
    }
}
