using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using GARLETOR.ApiClientSDK.GS.Rest;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.AddEditServerWizard;
using Garletor.Desktop.Platform.ServerConnectionPlugin.ProjectServer;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Rest;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin
{
    /// <summary>
    /// Registers the server connection's services: the servers and credentials the user keeps, signing
    /// in to a server, and building the clients of its API.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ServerConnectionPluginModule : IModule
    {
        public void Initialize(IContainer container)
        {
            RegisterConnectionServices(container);
            // The program's own service: it asks the user through the sign-in window and the manage
            // servers dialog, which with the add/edit server wizard's pages are created through the container.
            container.Register<IServerConnectionService, ServerConnectionService>(Lifestyle.Singleton);
            container.AutoRegisterWindows(this);
            container.RegisterWizardPages<IWizardPageGenericViewModel<AddEditServerWizardData>>(this);
            // A sign-in that needs the user asks through a dialog over the main window.
            container.Register<IAuthenticationHandlerFactory, AuthenticationHandlerFactory>(Lifestyle.Singleton);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
            RegisterConnectionServices(container);
            container.Register<IServerConnectionService, ServerConnectionServiceForApi>(Lifestyle.Singleton);
            // Without a main window the handlers sign in with the kept credentials only.
            container.Register<IAuthenticationHandlerFactory>(() => new AuthenticationHandlerFactory(
                container.GetInstance<IServerLoginService>(),
                container.GetInstance<IDisplayService>(),
                null,
                container.GetInstance<ILoggerFactory>()), Lifestyle.Singleton);
        }

        public void StartServices(IContainer container)
        {
            // Also in the global service context, where the callers without the container (the interactive
            // translation provider cache among them) ask for it.
            Garletor.Desktop.Platform.Services.GlobalServices.Context.RegisterService(
                container.GetInstance<IServerConnectionService>(), typeof(IServerConnectionService));
        }

        private static void RegisterConnectionServices(IContainer container)
        {
            container.Register<IClientProvider, GroupShareClientProvider>(Lifestyle.Singleton);
            container.Register<IClientCreator, ClientCreator>(Lifestyle.Singleton);
            container.Register<IServerLoginService, ServerLoginService>(Lifestyle.Singleton);
            // One cache a process: the clients that read IdentityInfoCache.Default see the same servers.
            container.Register<IIdentityInfoCache>(() => IdentityInfoCache.Default, Lifestyle.Singleton);
            container.Register<IIdentityInfoCacheWrapper, IdentityInfoCacheWrapper>(Lifestyle.Singleton);
            container.Register<IUnqualifiedServerUriProvider, UnqualifiedServerUriProvider>(Lifestyle.Singleton);
            container.Register<IUserManagerClientFactory, UserManagerClientFactory>(Lifestyle.Singleton);
            container.Register<IProjectServerClientFactory, ProjectServerClientFactory>(Lifestyle.Singleton);
            container.Register<IServerPermissionChecker, ServerPermissionChecker>(Lifestyle.Singleton);
            container.Register<IO.IProgressFileStream, IO.ProgressFileStream>(Lifestyle.Singleton);
            container.Register<IApiExceptionHandler, ApiExceptionHandler>(Lifestyle.Singleton);
        }
    }
}
