using Garletor.Core.PluginFramework;

namespace Garletor.Verification.Api
{
    /// <summary>
    /// Marks a class as a verifier of a language pair; the language pair's verification settings list the verifiers
    /// found through it.
    /// </summary>
    [ExtensionPointInfo("Language direction verifiers", ExtensionPointBehavior.Dynamic)]
    public class LanguageDirectionVerifierAttribute : ExtensionAttribute
    {
        public LanguageDirectionVerifierAttribute()
        {
        }

        public LanguageDirectionVerifierAttribute(string id, string name, string description) : base(id, name, description)
        {
        }
    }
}
