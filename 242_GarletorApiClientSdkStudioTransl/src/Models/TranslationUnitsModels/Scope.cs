
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels
{
    /// <summary>
    /// The scope changes are propagated in: its type and, for a specific scope, its value.
    /// </summary>
    public class Scope
    {
        public ScopeType Type { get; set; }

        public string Value { get; set; }
    }
}
