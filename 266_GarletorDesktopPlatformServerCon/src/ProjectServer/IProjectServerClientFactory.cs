/*
 * Creates a project server REST client from a base address string only; no credentials pass
 * through this call.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using System.Net.Http;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.ProjectServer
{
    #pragma warning disable CS1591 // Missing XML comments

    public interface IProjectServerClientFactory
    {
        IProjectServerRestClient CreateProjectServerRestClient(string baseAddress);
    }
    #pragma warning restore CS1591 // Missing XML comments
}
