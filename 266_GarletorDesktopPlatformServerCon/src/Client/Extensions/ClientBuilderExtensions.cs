using GARLETOR.ApiClientSDK.GS.Rest;
using Garletor.Versioning;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Extensions
{
    /// <summary>
    /// Names this program and its build in the user agent of the server API's clients.
    /// </summary>
    public static class ClientBuilderExtensions
    {
        public static IClientBuilder<IT, T> AddStudioUserAgentHeader<IT, T>(this IClientBuilder<IT, T> builder)
            where IT : class where T : GroupshareClientBase, IT, new()
        {
            return builder.AddUserAgentHeader(Versions.AssemblyName, Versions.GetBuildVersion());
        }
    }
}
