using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.Interfaces.Services;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// The base of the tasks that look the segments of each file up in the project's translation
    /// providers: after the segmentor, it adds a <see cref="TranslationMemoryLookupContentProcessor"/>
    /// over the cascade of the file's language direction, searched with the file's translation
    /// memory settings; the task configures it further and adds its own processors after it.
    /// </summary>
    public abstract class AbstractTmContentProcessorTaskImplementation : AbstractContentProcessorTaskImplementation
    {
        protected AbstractTmContentProcessorTaskImplementation(IMetadataRepository metadataRepository, ILoggerFactory loggerFactory)
        {
            MetadataRepository = metadataRepository;
            Logger = loggerFactory.CreateLogger(GetType());
        }

        protected IMetadataRepository MetadataRepository { get; private set; }

        protected ILogger Logger { get; private set; }

        /// <summary>
        /// The order the cascade's providers are searched in; null keeps the cascade's own order.
        /// </summary>
        protected IComparer<ProjectCascadeEntryData> CascadeSort { get; set; }

        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            base.ConfigureConverter(executingTaskFile, multiFileConverter);
            CheckCancel();

            ITranslatableFile translatableFile = executingTaskFile.TranslatableFile;
            ILanguageDirection languageDirection = translatableFile.LanguageDirection;
            ProjectCascade cascade = LanguageDirectionHelper.CreateCascade(languageDirection, null, CascadeSort, true, false);

            TranslationMemorySettings tmSettings = translatableFile.Settings.GetSettingsGroup<TranslationMemorySettings>();
            SearchSettings searchSettings = tmSettings.CreateTranslationSearchSettings(languageDirection.TargetLanguage.CultureInfo);
            var lookupProcessor = new TranslationMemoryLookupContentProcessor(LanguageDirectionHelper.CreateCascadeFactory(languageDirection), cascade, searchSettings)
            {
                ItemFactory = multiFileConverter.ItemFactory
            };
            multiFileConverter.AddBilingualProcessor(lookupProcessor);
        }

        /// <summary>
        /// The lookup processor <see cref="ConfigureConverter"/> added to the converter.
        /// </summary>
        protected TranslationMemoryLookupContentProcessor GetTmLookupContentProcessor(IMultiFileConverter multiFileConverter)
        {
            return multiFileConverter.GetBilingualProcessors().OfType<TranslationMemoryLookupContentProcessor>().First();
        }
    }
}
