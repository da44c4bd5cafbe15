
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// The search settings of a batch and whether machine translation is used.
    /// </summary>
    public class BatchTranslateSettings
    {
        public SearchSettings SearchSettings { get; set; }

        public bool UseMachineTranslation { get; set; }
    }
}
