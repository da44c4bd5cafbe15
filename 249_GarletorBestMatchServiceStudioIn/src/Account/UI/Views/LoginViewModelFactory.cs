/*
 * Receives every service a login window view model needs through its constructor and holds them
 * unchanged. Each GetLoginViewModel call builds a separate CloudLoginWindowViewModel from those
 * same service instances. The factory keeps no other state, so calls can be repeated freely.
 */
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Services;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
    public class LoginViewModelFactory : ILoginViewModelFactory
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IApiContext _apiContext;
        private readonly IJoinableTaskFactory _joinableTaskFactory;
        private readonly ITaskWaiter _taskWaiter;
        private readonly IAuthorizationService _authorizationService;
        private readonly IUrlsConfig _urlsConfig;
        private readonly IProcessStarter _processStarter;
        private readonly Desktop.Platform.INetworkConnectivity _connectivity;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IHelpService _helpService;
        private readonly ILanguageCloudUriHelper _uriHelper;
        private readonly INotificationShower _notificationShower;

        /// <summary>
        /// The errorHandlingService argument is stored as _exceptionHandlingService. The parameter
        /// order here differs from the order used when passing the services on below, for example
        /// for messageService.
        /// </summary>
        public LoginViewModelFactory(IEventAggregator eventAggregator, ILanguageCloudService languageCloudService,
            IApiClientBuilder apiClientBuilder, IApiContext apiContext,
            IJoinableTaskFactory joinableTaskFactory, ITaskWaiter taskWaiter,
            Desktop.Platform.INetworkConnectivity connectivity, IMessageService messageService,
            IExceptionHandlingService errorHandlingService, IAuthorizationService authorizationService,
            IUrlsConfig urlsConfig, IProcessStarter processStarter, ILoggerFactory loggerFactory,
            IHelpService helpService, ILanguageCloudUriHelper uriHelper, INotificationShower notificationShower)
        {
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _exceptionHandlingService = errorHandlingService;
            _languageCloudService = languageCloudService;
            _apiClientBuilder = apiClientBuilder;
            _apiContext = apiContext;
            _joinableTaskFactory = joinableTaskFactory;
            _taskWaiter = taskWaiter;
            _authorizationService = authorizationService;
            _urlsConfig = urlsConfig;
            _processStarter = processStarter;
            _connectivity = connectivity;
            _loggerFactory = loggerFactory;
            _helpService = helpService;
            _uriHelper = uriHelper;
            _notificationShower = notificationShower;
        }

        public ILoginViewModel GetLoginViewModel()
        {
            // Arguments are passed by position, so their order must match the created view model's
            // constructor; reordering them could put a service into the wrong parameter wherever
            // the types allow it.
            return new CloudLoginWindowViewModel(
                _eventAggregator, _languageCloudService, _apiClientBuilder, _apiContext,
                _joinableTaskFactory, _taskWaiter,
                _connectivity, _messageService, _exceptionHandlingService,
                _authorizationService, _urlsConfig, _processStarter, _loggerFactory,
                _helpService, _uriHelper, _notificationShower);
        }
    }
}
