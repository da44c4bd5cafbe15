/*
 * Builds, on every call, a new project integrator and its dependency chain for one project
 * management service. The template builder, settings mapper factory and converter feed a new
 * LanguageCloudProjectBuilder, which the returned integrator wraps with the same projects
 * provider. Nothing is cached between calls; the injected services are shared by every graph
 * built.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Builders;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using Garletor.TranslationStudio.LanguageCloud.Services;

namespace Garletor.TranslationStudio.LanguageCloud.Builders
{
    [ExcludeFromCodeCoverage]
    public class LanguageCloudProjectIntegratorBuilder: ILanguageCloudProjectIntegratorBuilder
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IFile _fileWrapper;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ISettingsNotifier _settingsNotifier;
        private readonly ITelemetryService _telemetryService;
        private readonly IProjectRepositorySerializer _projectRepositorySerializer;

        public LanguageCloudProjectIntegratorBuilder(ILanguageCloudService languageCloudService, IFile fileWrapper, ILoggerFactory loggerFactory, ISettingsNotifier settingsNotifier, ITelemetryService telemetryService, IProjectRepositorySerializer projectRepositorySerializer)
        {
            _languageCloudService = languageCloudService;
            _fileWrapper = fileWrapper;
            _loggerFactory = loggerFactory;
            _settingsNotifier = settingsNotifier;
            _telemetryService = telemetryService;
            _projectRepositorySerializer = projectRepositorySerializer;
        }

        public ILanguageCloudProjectIntegrator Build(IProjectManagementService projectManagementService)
        {
            var projectTemplateBuilder = new LanguageCloudProjectTemplateBuilder(projectManagementService.ProjectsProvider, _fileWrapper);
            var mapperFactory = new SettingsMapperFactory(_languageCloudService, _loggerFactory, _settingsNotifier);
            var converter = new LanguageCloudProjectSettingsConverter(mapperFactory);
            // Server events come from the concrete ProjectsProvider. If the service's provider is
            // a different implementation, null is passed for them.
            var projectBuilder = new LanguageCloudProjectBuilder(projectManagementService.ProjectsProvider, _telemetryService, _loggerFactory, projectTemplateBuilder, (projectManagementService.ProjectsProvider as Garletor.ProjectApi.Implementation.ProjectsProvider)?.ServerEvents, converter,_projectRepositorySerializer);
            return new LanguageCloudProjectIntegrator(projectManagementService.ProjectsProvider, projectBuilder);
        }
    }
}
