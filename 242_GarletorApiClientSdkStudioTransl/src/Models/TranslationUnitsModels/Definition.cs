
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels
{
    /// <summary>
    /// The translation profile translation units are written with, whether the answer carries insights, and the write settings.
    /// </summary>
    public class Definition
    {
        public string TranslationProfileId { get; set; }

        public bool IncludeInsights { get; set; }

        public Setting Settings { get; set; }
    }
}
