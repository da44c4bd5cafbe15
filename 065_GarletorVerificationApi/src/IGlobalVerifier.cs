using System.Drawing;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.Verification.Api
{
    /// <summary>
    /// A verifier that runs over every file of a project, whatever its file type. Its settings live in the
    /// settings group named by <see cref="SettingsId"/>, whose "Enabled" setting switches it on or off.
    /// </summary>
    public interface IGlobalVerifier : IBilingualVerifier
    {
        string Name { get; }

        string Description { get; }

        Icon Icon { get; }

        string SettingsId { get; }
    }
}
