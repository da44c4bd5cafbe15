/*
 * Reads the languages and translation-unit count of a TMX translation memory file for the
 * auto-suggest wizard. Nothing is read on construction. The first access to TranslationUnitCount
 * or to any language property calls Load. Load schedules a load job through the global job service
 * and copies that job request's Cultures and TranslationUnitCount into the facade's fields, which
 * later accesses return.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.IO.TMX;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
    public class TmxTranslationMemoryFacade : ITranslationMemoryFacade
    {
        /// <summary>
        /// Load sets this in a finally block, so it becomes true even when reading the file throws.
        /// Later accesses then see an empty language list and a count of 0 instead of retrying.
        /// </summary>
        private bool _loaded;
        private IList<Language> _languages;
        private int _translationUnitCount;

        private class TmxTranslationMemoryLoadJobRequest : AbstractJobRequest
        {
            private readonly string _translationMemoryFilePath;

            public IList<CultureInfo> Cultures { get; private set; }
            public int TranslationUnitCount { get; private set; }

            public TmxTranslationMemoryLoadJobRequest(string translationMemoryFilePath)
                : base(StringResources.TranslationMemoryLoadJobRequest_Name, false)
            {
                _translationMemoryFilePath = translationMemoryFilePath;
            }

            public override void Execute(IJobExecutionContext context)
            {
                // Runs the asynchronous TMX language scan and waits for its result. The first item
                // holds the file's languages and the second its translation-unit count. The facade
                // reads both back from these properties.
                var result = LegacyAsyncHelpers.WrapAsyncCode(() => TMXTools.GetLanguagesAsync(_translationMemoryFilePath, 0,
                    LanguageRegistryApi.Instance.CultureMetadataManager));

                TranslationUnitCount = result.Item2;
                Cultures = result.Item1.Select(x => (CultureInfo)x).ToList();
            }
        }

        public TmxTranslationMemoryFacade(string translationMemoryFilePath)
        {
            TranslationMemoryFilePath = translationMemoryFilePath;
        }

        public string TranslationMemoryFilePath { get; }

        /// <summary>
        /// Languages keep the order the file yields them: the first is the source and the second
        /// the target. For example, a file listing en-US then de-DE gives source en-US and target
        /// de-DE. With fewer languages, an empty Language is returned.
        /// </summary>
        public Language SourceLanguage => Languages.Count > 0 ? Languages[0] : new Language();

        public Language TargetLanguage => Languages.Count > 1 ? Languages[1] : new Language();

        /// <summary>
        /// Both available lists are the same full list, so either language of the file can be
        /// chosen for either side.
        /// </summary>
        public IList<Language> AvailableSourceLanguages => Languages;

        public IList<Language> AvailableTargetLanguages => Languages;

        public int TranslationUnitCount
        {
            get
            {
                if (!Loaded)
                {
                    Load();
                }

                return _translationUnitCount;
            }
        }

        public FieldDefinitionCollection Fields => null;

        private IList<Language> Languages
        {
            get
            {
                if (!Loaded)
                {
                    Load();
                }

                return _languages;
            }
        }

        private bool Loaded => _loaded;

        private void Load()
        {
            try
            {
                _languages = new List<Language>();
                var cultures = GetCultures(TranslationMemoryFilePath, out _translationUnitCount);
                foreach (var culture in cultures)
                {
                    _languages.Add(new Language(culture));
                }
            }
            finally
            {
                _loaded = true;
            }

        }

        private IList<CultureInfo> GetCultures(string translationMemoryFilePath, out int translationUnitCount)
        {
            var jobRequest = new TmxTranslationMemoryLoadJobRequest(translationMemoryFilePath);

            var jobService = GlobalServices.JobService;
            var job = jobService.ScheduleJob(jobRequest);
            if (job.Exception != null)
            {
                throw job.Exception;
            }

            translationUnitCount = jobRequest.TranslationUnitCount;
            return jobRequest.Cultures;
        }
    }
}
