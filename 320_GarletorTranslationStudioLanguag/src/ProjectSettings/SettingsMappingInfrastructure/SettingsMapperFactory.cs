/*
 * Builds the composite mappers that copy cloud project settings into a local project. Each method
 * creates new mapper instances around the given project and cloud data and wraps them in one
 * composite, so a caller gets a single mapper and makes a single call. The full overload covers
 * every mapper. The sync-update method uses only mappers that read the whole project model. The
 * ProjectSettingsAndFileTypes overload uses those that need only settings and file types. The
 * language-direction method gathers four mappers that also implement the language direction
 * interface. Constructor dependencies are shared by every mapper this factory creates.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers.QaCheckerSettingsMappers;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure
{
    using ProjectSettings = Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings;

    public class SettingsMapperFactory : ISettingsMapperFactory
    {
        private readonly ILanguageCloudService _languageCloudService;
        /// <summary>
        /// Kept alongside the shared logger because TermbaseSettingsMapper receives the factory
        /// itself rather than a ready logger.
        /// </summary>
        private readonly ILoggerFactory _loggerFactory;
        /// <summary>
        /// Passed to every CloudProjectFileTypeSettingsLoader built here, so all file type loads
        /// report through the same notifier.
        /// </summary>
        private readonly ISettingsNotifier _settingsNotifier;
        /// <summary>
        /// Created once from the logger factory and shared by every mapper that takes a plain
        /// logger, so their entries appear under this factory's category.
        /// </summary>
        private readonly ILogger _log;
        public SettingsMapperFactory(ILanguageCloudService languageCloudService, ILoggerFactory loggerFactory, ISettingsNotifier settingsNotifier)
        {
            _languageCloudService = languageCloudService;
            _loggerFactory = loggerFactory;
            _settingsNotifier = settingsNotifier;
            _log = loggerFactory.CreateLogger<SettingsMapperFactory>();
        }
        /// <summary>
        /// Used when the complete cloud project model is available. languageCloudProject must not
        /// be null, because its ProjectSettings and FileTypeSettings properties are read while the
        /// list is built. Of the mappers built here, only GeneralSettingsMapper receives the cloud
        /// service.
        /// </summary>
        public IProjectSettingsMapper CreateProjectSettingsMapper(IProject project,
            ProjectModelDownload languageCloudProject)
        {
            // The composite receives the mappers in this list order. The nested composite bundles
            // nine mappers into a single entry, so the outer list treats them as one mapper. Each
            // call builds a new file type loader and a new FileTypeComponentBuilderProvider.
            return new CompositeProjectSettingsMapper(new List<IProjectSettingsMapper>
            {
                new GeneralSettingsMapper(project, languageCloudProject, _languageCloudService),
                new SourceControlSettingsMapper(project, languageCloudProject.ProjectSettings),
                new TranslationMemorySettingsMapper(project, languageCloudProject.ProjectSettings, _log),
                new TermbaseSettingsMapper(project, languageCloudProject, _loggerFactory),
                new TagVerifierSettingsMapper(project, languageCloudProject.ProjectSettings, _log),
                new CompositeProjectSettingsMapper(new List<IProjectSettingsMapper>
                    {
                        new SegmentVerificationSettingsMapper(project, languageCloudProject.ProjectSettings),
                        new PunctuationSettingsMapper(project, languageCloudProject.ProjectSettings),
                        new InconsistenciesSettingsMapper(project, languageCloudProject.ProjectSettings),
                        new SegmentExclusionSettingsMapper(project, languageCloudProject.ProjectSettings),
                        new NumericSettingsMapper(project, languageCloudProject.ProjectSettings),
                        new WordListSettingsMapper(project, languageCloudProject.ProjectSettings),
                        new TrademarkSettingsMapper(project, languageCloudProject.ProjectSettings),
                        new LengthVerificationSettingsMapper(project, languageCloudProject.ProjectSettings),
                        new RegularExpressionSettingsMapper(project, languageCloudProject.ProjectSettings)
                    }),
                new TqaProfileSettingsMapper(project, languageCloudProject, _log),
                new TerminologyVerifierSettingsMapper(project, languageCloudProject.ProjectSettings),
                new TqeSettingsMapper(project, languageCloudProject.ProjectSettings, _log),
                new FileTypeSettingsMapper(project, languageCloudProject.FileTypeSettings, 
                    new CloudProjectFileTypeSettingsLoader(new FileTypeComponentBuilderProvider(), _settingsNotifier)),
                new CustomAttributesSettingsMapper(project, languageCloudProject),
                new TranslationMemoryUpdateTaskSettingsMapper(project, languageCloudProject.ProjectSettings, _log),
                new TermbaseSearchSettingsMapper(project, languageCloudProject.ProjectSettings)
            });
        }

        /// <summary>
        /// A sync update applies only TermbaseSettingsMapper, TqaProfileSettingsMapper and
        /// CustomAttributesSettingsMapper, which all take the whole cloud project model. General,
        /// verification and file type settings are not touched on this path.
        /// </summary>
        public IProjectSettingsMapper CreateProjectSettingsMapperForSyncUpdate(IProject project, ProjectModelDownload languageCloudProject)
        {
            return new CompositeProjectSettingsMapper(new List<IProjectSettingsMapper>
            {
                new TermbaseSettingsMapper(project, languageCloudProject, _loggerFactory),
                new TqaProfileSettingsMapper(project, languageCloudProject, _log),
                new CustomAttributesSettingsMapper(project, languageCloudProject)
            });
        }

        /// <summary>
        /// Used when only project settings and file types are at hand. It matches the full overload
        /// minus the four mappers that need the whole project model: GeneralSettingsMapper,
        /// TermbaseSettingsMapper, TqaProfileSettingsMapper and CustomAttributesSettingsMapper. The
        /// relative order of the remaining entries is kept.
        /// </summary>
        public IProjectSettingsMapper CreateProjectSettingsMapper(IProject project, ProjectSettingsAndFileTypes settingsAndFileTypes)
        {
            return new CompositeProjectSettingsMapper(new List<IProjectSettingsMapper>
            {
                new SourceControlSettingsMapper(project, settingsAndFileTypes.ProjectSettings),
                new TranslationMemorySettingsMapper(project, settingsAndFileTypes.ProjectSettings, _log),
                new TagVerifierSettingsMapper(project, settingsAndFileTypes.ProjectSettings, _log),
                new CompositeProjectSettingsMapper(new List<IProjectSettingsMapper>
                    {
                        new SegmentVerificationSettingsMapper(project, settingsAndFileTypes.ProjectSettings),
                        new PunctuationSettingsMapper(project, settingsAndFileTypes.ProjectSettings),
                        new InconsistenciesSettingsMapper(project, settingsAndFileTypes.ProjectSettings),
                        new SegmentExclusionSettingsMapper(project, settingsAndFileTypes.ProjectSettings),
                        new NumericSettingsMapper(project, settingsAndFileTypes.ProjectSettings),
                        new WordListSettingsMapper(project, settingsAndFileTypes.ProjectSettings),
                        new TrademarkSettingsMapper(project, settingsAndFileTypes.ProjectSettings),
                        new LengthVerificationSettingsMapper(project, settingsAndFileTypes.ProjectSettings),
                        new RegularExpressionSettingsMapper(project, settingsAndFileTypes.ProjectSettings)
                    }),
                new TerminologyVerifierSettingsMapper(project, settingsAndFileTypes.ProjectSettings),
                new TqeSettingsMapper(project, settingsAndFileTypes.ProjectSettings, _log),
                new FileTypeSettingsMapper(project, settingsAndFileTypes.FileTypeSettings,
                    new CloudProjectFileTypeSettingsLoader(new FileTypeComponentBuilderProvider(), _settingsNotifier)),
                new TranslationMemoryUpdateTaskSettingsMapper(project, settingsAndFileTypes.ProjectSettings, _log),
                new TermbaseSearchSettingsMapper(project, settingsAndFileTypes.ProjectSettings)
            });
        }

        /// <summary>
        /// The four mappers here are the same types used in the project-level lists. Because they
        /// implement both mapper interfaces, they can be gathered here behind
        /// ILanguageDirectionSettingsMapper, all fed the same project settings.
        /// </summary>
        public ILanguageDirectionSettingsMapper CreateLanguageDirectionSettingsMapper(IProject project,
            ProjectSettings projectSettings)
        {
            return new CompositeLanguageDirectionSettingsMapper(new List<ILanguageDirectionSettingsMapper>
            {
                new PunctuationSettingsMapper(project, projectSettings),
                new NumericSettingsMapper(project, projectSettings),
                new WordListSettingsMapper(project, projectSettings),
                new RegularExpressionSettingsMapper(project, projectSettings)
            });
        }
    }
}
