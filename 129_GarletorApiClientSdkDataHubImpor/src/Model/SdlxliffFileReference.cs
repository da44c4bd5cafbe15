/*
 * An event type for a batch, holding a file reference's language, download token, file management
 * ID and originating file ID as strings.
 */
namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// SDLXLIFF File reference object
    /// </summary>
    public class SdlxliffFileReference : BaseEvent
    {
        public string SourceLanguage { get; set; }

        public string DownloadToken { get; set; }

        public string FileManagementId { get; set; }

        public string OriginatingFileId { get; set; }
    }
}
