using Garletor.Core.PluginFramework;

namespace Garletor.Verification.Api
{
    /// <summary>
    /// Marks a class as a global verifier extension (an <see cref="IGlobalVerifier"/>); the verification settings
    /// and the verify task find the verifiers through it.
    /// </summary>
    [ExtensionPointInfo("Global verifiers", ExtensionPointBehavior.Dynamic)]
    public class GlobalVerifierAttribute : ExtensionAttribute
    {
        public GlobalVerifierAttribute()
        {
        }

        public GlobalVerifierAttribute(string id, string name, string description) : base(id, name, description)
        {
        }
    }
}
