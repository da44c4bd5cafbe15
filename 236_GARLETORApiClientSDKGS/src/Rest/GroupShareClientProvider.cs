/*
 * Hands out a new builder or factory for a GroupshareClientBase-derived client on each call and
 * caches nothing. The GetBuilder overloads return a GroupShareClientBuilder. The GetFactory
 * overloads return a GroupShareClientFactory configured from the base URL and, optionally, a
 * non-generic options callback.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    public class GroupShareClientProvider : IClientProvider, IGroupShareClientProvider
    {
        /// <summary>
        /// The callback runs once in the builder's constructor after the defaults are set, so any
        /// value it assigns overrides them.
        /// </summary>
        public IClientBuilder<IT, T> GetBuilder<IT, T>(string baseUrl, Action<GsApiClientFactoryOptions<T>> options) 
            where IT : class where T : GroupshareClientBase, IT, new()
        {
            return new GroupShareClientBuilder<IT, T>(baseUrl, options);
        }

        /// <summary>
        /// Uses a no-op callback, so the builder keeps its defaults: the standard trace id header,
        /// with error handling on.
        /// </summary>
        public IClientBuilder<IT, T> GetBuilder<IT, T>(string baseUrl) 
            where IT : class where T : GroupshareClientBase, IT, new()
        {
            return new GroupShareClientBuilder<IT, T>(baseUrl);
        }

        public IGroupShareClientFactory<IT, T> GetFactory<IT, T>(string baseUrl)
            where IT : class where T : GroupshareClientBase, IT, new()
        {
            return new GroupShareClientFactory<IT, T>(baseUrl);
        }

        public IGroupShareClientFactory<IT, T> GetFactory<IT, T>(string baseUrl, Action<GsApiClientFactoryOptions> options)
            where IT : class where T : GroupshareClientBase, IT, new()
        {
            return new GroupShareClientFactory<IT, T>(baseUrl, options);
        }

    }
}
