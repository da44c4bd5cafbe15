/*
 * Wraps the state of a terminology import under a single Import property.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.Terminology
{
    public class ImportResponse
    {
        /// <summary>
        /// Import state
        /// </summary>
        public ImportStatusResponse Import { get; set; }
    }
}
