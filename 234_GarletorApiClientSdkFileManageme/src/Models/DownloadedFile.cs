/*
 * Result of DownloadFileAsync: the Content-Disposition file name plus all response bytes.
 */
namespace Garletor.ApiClientSdk.FileManagement.Models
{
    public class DownloadedFile
    {
        public string FileName { get; set; }
        public byte[] Content { get; set; }
    }
}
