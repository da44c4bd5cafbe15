/*
 * Declares the builder of API clients: a default client, a client bound to an account id for
 * multi-tenant calls, a fresh configurator for custom setup, and a reset.
 */
using Garletor.ApiClientSdk.Core;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public interface IApiClientBuilder
    {
        IService BuildDefault<IService, TService>() where TService : ClientBase, IService, new();
        IService BuildWithMultiTenant<IService, TService>(string accountId) where TService : ClientBase, IService, new();
        IApiClientConfigurator CreateConfigurator();
        void Reset();
    }
}
