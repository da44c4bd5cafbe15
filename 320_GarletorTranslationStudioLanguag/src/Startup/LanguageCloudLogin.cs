/*
 * Startup action that receives a cloud service, a joinable task factory and a logger through its
 * constructor and keeps each in a read-only field.
 */
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.TranslationStudio.LanguageCloud.Startup;

using Garletor.BestMatchServiceStudioIntegration.Common;

class LanguageCloudLogin : IStudioStartupAction
{
    private readonly ILanguageCloudService _cloudLoginService;
    private readonly ILogger<LanguageCloudLogin> _logger;
    private readonly IJoinableTaskFactory _joinableTaskFactory;
    /// <summary>
    /// Stores each argument unchanged, without null checks, so a null dependency is kept as is.
    /// </summary>
    public LanguageCloudLogin(ILanguageCloudService cloudLoginService, IJoinableTaskFactory joinableTaskFactory, ILogger<LanguageCloudLogin> logger)
    {
        _cloudLoginService = cloudLoginService;
        _logger = logger;
        _joinableTaskFactory = joinableTaskFactory;
    }
}
