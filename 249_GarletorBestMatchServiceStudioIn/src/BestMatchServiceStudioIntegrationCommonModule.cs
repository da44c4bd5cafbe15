/*
 * Registers the shared cloud classes with the dependency container. Initialize and
 * MinimumAPIFunctionality run the same registrations. The cloud service, client builder,
 * concurrent access release manager and API context are singletons. Registrations given no
 * lifestyle use the container's default. The URL config is registered as a factory that reads a
 * named section through the cloud configuration provider.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces.DI;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Credential;
using Garletor.BestMatchServiceStudioIntegration.Common.Configuration;
using Garletor.Desktop.Platform.Services;
using Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers;

namespace Garletor.BestMatchServiceStudioIntegration.Common;

[ExcludeFromCodeCoverage]
public class BestMatchServiceStudioIntegrationCommonModule : IModule
{
    public void Initialize(IContainer container)
    {
        RegisterCommonClasses(container);
    }

    public void MinimumAPIFunctionality(IContainer container)
    {
        RegisterCommonClasses(container);
    }

    private void RegisterCommonClasses(IContainer container)
    {
        container.Register<IConnectivityHandlerFactory, ConnectivityHandlerFactory>();
        // The factory resolves ICloudConfigurationProvider and reads its
        // BestMatchServiceUrlsConfig section.
        container.Register(() => GetUrlsConfig(container));
        // The URI helper and the cloud service depend on each other, since the service takes the
        // helper in its constructor. The helper therefore gets a Lazy that resolves the service
        // only on first use, which stops construction from looping.
        container.Register<ILanguageCloudUriHelper>(() => new LanguageCloudUriHelper(new Lazy<ILanguageCloudService>(container.GetInstance<ILanguageCloudService>)));
        // Most constructor arguments come from the container, but the credential file is built
        // here with a new file wrapper. Because the service is a singleton, this happens once.
        container.Register<ILanguageCloudService>(() =>
            new LanguageCloudService(container.GetInstance<IApiClientBuilder>(),
            container.GetInstance<ILanguageCloudCalReleaseManager>(),
            container.GetInstance<IApiContext>(),
            container.GetInstance<Platform.Interfaces.Threading.IJoinableTaskFactory>(),
            container.GetInstance<Platform.Interfaces.Services.IDisplayService>(),
            container.GetInstance<Desktop.Platform.INetworkConnectivity>(),
            new SecureCredentialFile(new FileWrapper(), container.GetInstance<ILogger<SecureCredentialFile>>()),
            container.GetInstance<ILogger<LanguageCloudService>>(),
            container.GetInstance<IEventAggregator>(),
            container.GetInstance<ILanguageCloudUriHelper>()), Lifestyle.Singleton);
        // One sign-in, one account context, one set of built clients and one concurrent access record for the
        // program: each caller works with the account that is signed in.
        container.Register<IApiClientBuilder, ApiClientBuilder>(Lifestyle.Singleton);
        container.Register<ILanguageCloudCalReleaseManager, LanguageCloudCalReleaseManager>(Lifestyle.Singleton);
        container.Register<IApiContext, ApiContext>(Lifestyle.Singleton);
        container.Register<ICloudConfigurationProvider, CloudConfigurationProvider>();
    }

    private IUrlsConfig GetUrlsConfig(IContainer container)
    {
        var cloudconfigProvider = container.GetInstance<ICloudConfigurationProvider>();
        return cloudconfigProvider.GetConfigSection<IUrlsConfig>("BestMatchServiceUrlsConfig");
    }

    public void StartServices(IContainer container)
    {

    }
}
