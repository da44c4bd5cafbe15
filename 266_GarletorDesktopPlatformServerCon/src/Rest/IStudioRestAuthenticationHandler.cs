/*
 * Extends the SDK's REST authentication handler with SetCredentials, to replace its credentials
 * after creation, and an event that carries CredentialsUpdatedEventArgs.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using GARLETOR.ApiClientSDK.GS.Interfaces;
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Rest
{
    #pragma warning disable CS1591 // Missing XML comments

    public interface IStudioRestAuthenticationHandler : IRestAuthenticationHandler
    {
        event EventHandler<CredentialsUpdatedEventArgs> CredentialsUpdated;
        void SetCredentials(UserCredentials credentials);
    }
    #pragma warning restore CS1591 // Missing XML comments
}
