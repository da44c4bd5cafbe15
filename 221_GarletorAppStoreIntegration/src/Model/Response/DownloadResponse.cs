/*
 * Holds a downloaded file's name and bytes, with an emptiness test.
 */
namespace Garletor.AppStoreIntegration.Model.Response
{
    public class DownloadResponse
    {
        public string FileName { get; set; }

        public byte[] RawData { get; set; }

        public static bool IsNullOrEmpty(DownloadResponse downloadResponse)
        {
            // A null response, null RawData or zero bytes all make the comparison false, so the
            // method returns true.
            return downloadResponse?.RawData?.Length > 0 is false;
        }
    }
}
