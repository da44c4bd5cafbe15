using Garletor.Core.PluginFramework;

namespace Garletor.Verification.Api
{
    /// <summary>
    /// Marks a settings page of a global verifier; the verification settings show the pages of this extension point.
    /// </summary>
    [ExtensionPointInfo("Global verifier settings pages", ExtensionPointBehavior.Static)]
    public class GlobalVerifierSettingsPageAttribute : ExtensionAttribute
    {
        public GlobalVerifierSettingsPageAttribute()
        {
        }

        public GlobalVerifierSettingsPageAttribute(string id, string name, string description) : base(id, name, description)
        {
        }
    }
}
