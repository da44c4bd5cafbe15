/*
 * Declares how callers get a client factory for a base URL, optionally with a callback that
 * adjusts GsApiClientFactoryOptions; the type constraints match the factory's.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    public interface IGroupShareClientProvider
    {
        IGroupShareClientFactory<IT, T> GetFactory<IT, T>(string baseUrl) where IT : class
                    where T : GroupshareClientBase, IT, new();
        IGroupShareClientFactory<IT, T> GetFactory<IT, T>(string baseUrl, Action<GsApiClientFactoryOptions> options)
                    where IT : class where T : GroupshareClientBase, IT, new();
    }
}
