
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// A filter whose matching results get a penalty: its name, expression and penalty.
    /// </summary>
    public class SoftFilter
    {
        public string Name { get; set; }

        public string Expression { get; set; }

        public string FilterPenalty { get; set; }
    }
}
