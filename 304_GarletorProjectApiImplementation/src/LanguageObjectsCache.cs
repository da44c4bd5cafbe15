using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using LanguageResources = Garletor.Core.LanguageProcessing.Resources.LanguageResources;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The language objects a running task gets for the files of a project, made once for each
    /// language and kept while the task runs. A local project keeps no language resources of its
    /// own, so the tools go with the built-in resources and recognizers.
    /// </summary>
    public class LanguageObjectsCache : ILanguageObjectsCache
    {
        private readonly Dictionary<string, Tokenizer> _tokenizers = new Dictionary<string, Tokenizer>();
        private readonly Dictionary<string, LanguageResourceBundleCollection> _languageResources = new Dictionary<string, LanguageResourceBundleCollection>();
        private readonly object _lock = new object();

        public LanguageResourceBundleCollection GetLanguageResources(ITranslatableFile file)
        {
            return GetLanguageResources(file.Project, file.Language);
        }

        public LanguageResourceBundleCollection GetLanguageResources(IProject project, Language language)
        {
            lock (_lock)
            {
                LanguageResourceBundleCollection resources;
                if (!_languageResources.TryGetValue(language.IsoAbbreviation, out resources))
                {
                    resources = new LanguageResourceBundleCollection();
                    _languageResources[language.IsoAbbreviation] = resources;
                }
                return resources;
            }
        }

        public BuiltinRecognizers GetRecognizers(ILanguageDirection languageDirection)
        {
            return BuiltinRecognizers.RecognizeAll;
        }

        public LanguageTools GetLanguageTools(ILanguageDirection languageDirection)
        {
            return GetLanguageTools(languageDirection.SourceLanguage, languageDirection.TargetLanguage, null, GetRecognizers(languageDirection));
        }

        /// <summary>
        /// The tools of the source language, which is the one segments are looked up and
        /// counted in.
        /// </summary>
        public LanguageTools GetLanguageTools(Language sourceLanguage, Language targetLanguage, LanguageResources languageResources, BuiltinRecognizers recognizers)
        {
            return new LanguageTools(languageResources == null ? null : languageResources.ResourceDataAccessor,
                new CultureCode(sourceLanguage.CultureInfo), null, recognizers, TokenizerFlags.DefaultFlags);
        }

        public Tokenizer GetTokenizer(ITranslatableFile file)
        {
            lock (_lock)
            {
                Tokenizer tokenizer;
                if (!_tokenizers.TryGetValue(file.Language.IsoAbbreviation, out tokenizer))
                {
                    BuiltinRecognizers recognizers = file.LanguageDirection == null ? BuiltinRecognizers.RecognizeAll : GetRecognizers(file.LanguageDirection);
                    tokenizer = new Tokenizer(TokenizerSetupFactory.Create(new CultureCode(file.Language.CultureInfo), recognizers));
                    _tokenizers[file.Language.IsoAbbreviation] = tokenizer;
                }
                return tokenizer;
            }
        }

        /// <summary>
        /// None: the segmentation rules and word lists are the built-in ones.
        /// </summary>
        public IResourceDataAccessor GetResourceDataAccessor(ITranslatableFile file)
        {
            return null;
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _tokenizers.Clear();
                _languageResources.Clear();
            }
        }
    }
}
