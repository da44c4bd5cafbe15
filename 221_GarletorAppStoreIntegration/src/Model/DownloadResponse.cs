/*
 * Holds a downloaded file's name and bytes.
 */
namespace Garletor.AppStoreIntegration.Model
{
    public class DownloadResponse
    {
        public string FileName
        {
            get;
            set;
        }
        public byte[] RawData
        { 
            get; 
            set; 
        }
        
        /// <summary>
        /// True for a null response, null RawData or zero bytes, since the lifted comparison yields
        /// false in each case.
        /// </summary>
        public static bool IsNullOrEmpty(DownloadResponse downloadResponse) => !(downloadResponse?.RawData?.Length > 0);
    }
}
