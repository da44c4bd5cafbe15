
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels
{
    /// <summary>
    /// The translation units to write, as text in a format (e.g. "json-bcm").
    /// </summary>
    public class TranslationUnitsContent
    {
        public string Format { get; set; }

        public string Text { get; set; }
    }
}
