using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.Terminology
{
    /// <summary>
    /// Status is nullable and stays null when the response has no status.
    /// </summary>
    public class ImportStatusResponse
    {
        /// <summary>
        /// The import id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The import status
        /// </summary>
        public ImportStatus? Status { get; set; }
    }
}
