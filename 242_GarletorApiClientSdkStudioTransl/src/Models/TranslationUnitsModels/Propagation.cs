
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels
{
    /// <summary>
    /// How the translation units to change are found, and in which scope.
    /// </summary>
    public class Propagation
    {
        public StrategyType Strategy { get; set; }

        public Scope Scope { get; set; }
    }
}
