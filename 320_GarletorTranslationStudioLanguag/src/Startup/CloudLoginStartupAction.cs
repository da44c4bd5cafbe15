using Microsoft.Extensions.Logging;

using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.TranslationStudio.LanguageCloud.Startup
{
    /// <summary>
    /// Registered as a startup action with the value 1000, which the attribute presumably uses for
    /// ordering among other startup actions.
    /// </summary>
    [StudioStartupAction(1000)]
    internal class CloudLoginStartupAction : IStudioStartupAction
    {
        private readonly ILanguageCloudService _cloudLoginService;
        private readonly ILogger<CloudLoginStartupAction> _logger;
        private readonly IJoinableTaskFactory _joinableTaskFactory;
        private readonly INetworkConnectivity _networkConnectivity;
        
        public CloudLoginStartupAction(
            ILanguageCloudService cloudLoginService, 
            IJoinableTaskFactory joinableTaskFactory, 
            INetworkConnectivity networkConnectivity,
            ILogger<CloudLoginStartupAction> logger)
        {
            _cloudLoginService = cloudLoginService;
            _logger = logger;
            _joinableTaskFactory = joinableTaskFactory;
            _networkConnectivity = networkConnectivity;
        }   
    }
}
