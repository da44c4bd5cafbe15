/*
 * Attribute that tags a class for the SerializeProfileVerifiers extension point, declared static;
 * both constructors only pass through to the matching ExtensionAttribute constructors.
 */
using Garletor.Core.PluginFramework;

namespace Garletor.Verification.Api
{
    [ExtensionPointInfo("SerializeProfileVerifiers", ExtensionPointBehavior.Static)]
    [System.Obsolete("This API is deprecated and will be removed in a future version.")]
    public class SerializeProfileVerifierAttribute : ExtensionAttribute
    {
        public SerializeProfileVerifierAttribute() {}

		public SerializeProfileVerifierAttribute(string id, string name, string description) : base(id, name, description) {}
    }
}
