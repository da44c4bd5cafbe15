using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using LanguageResources = Garletor.Core.LanguageProcessing.Resources.LanguageResources;
using LanguageResource = Garletor.LanguagePlatform.TranslationMemoryImpl.LanguageResource;

namespace Garletor.ProjectApi.Implementation
{
    using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;

    /// <summary>
    /// The language objects a running task gets for the files of a project, made once for each
    /// language (or language direction) and kept while the task runs. They come from the translation
    /// memories of the project's cascades: the recognizers of the first memory of a language
    /// direction's cascade, the language resource bundles of its memories for a language, and their
    /// language resources (segmentation rules, abbreviations, ordinal followers, variables …) for the
    /// resource accessor; without a memory, all recognizers and no resources of their own.
    /// </summary>
    public class LanguageObjectsCache : ILanguageObjectsCache
    {
        private readonly Dictionary<string, Tokenizer> _tokenizers = new Dictionary<string, Tokenizer>();
        private readonly Dictionary<string, LanguageResourceBundleCollection> _languageResources = new Dictionary<string, LanguageResourceBundleCollection>();
        private readonly Dictionary<string, ITranslationMemory[]> _translationMemories = new Dictionary<string, ITranslationMemory[]>();
        private readonly Dictionary<string, IResourceDataAccessor> _resourceDataAccessors = new Dictionary<string, IResourceDataAccessor>();
        private readonly object _lock = new object();

        public LanguageResourceBundleCollection GetLanguageResources(ITranslatableFile file)
        {
            return GetLanguageResources(file.Project, file.Language);
        }

        /// <summary>
        /// The bundles for the language of the memories of the project's language directions that have it.
        /// </summary>
        public LanguageResourceBundleCollection GetLanguageResources(IProject project, Language language)
        {
            lock (_lock)
            {
                LanguageResourceBundleCollection resources;
                if (!_languageResources.TryGetValue(language.IsoAbbreviation, out resources))
                {
                    resources = new LanguageResourceBundleCollection();
                    foreach (ITranslationMemory memory in LanguageDirectionsOf(project, language).SelectMany(GetTranslationMemories).Distinct())
                    {
                        foreach (LanguageResourceBundle bundle in memory.LanguageResourceBundles)
                        {
                            if (bundle != null && bundle.Language != null && string.Equals(bundle.Language.Name, language.IsoAbbreviation, StringComparison.OrdinalIgnoreCase))
                            {
                                resources.Add(bundle);
                            }
                        }
                    }
                    _languageResources[language.IsoAbbreviation] = resources;
                }
                return resources;
            }
        }

        /// <summary>
        /// The recognizers of the first translation memory of the language direction's cascade.
        /// </summary>
        public BuiltinRecognizers GetRecognizers(ILanguageDirection languageDirection)
        {
            ITranslationMemory memory = GetTranslationMemories(languageDirection).FirstOrDefault();
            return memory == null ? BuiltinRecognizers.RecognizeAll : memory.Recognizers;
        }

        public LanguageTools GetLanguageTools(ILanguageDirection languageDirection)
        {
            IResourceDataAccessor accessor = GetResourceDataAccessor(new[] { languageDirection });
            ITranslationMemory memory = GetTranslationMemories(languageDirection).FirstOrDefault();
            return new LanguageTools(ResourceDataAccessorAsyncWrapper.GetWrapper(accessor), new CultureCode(languageDirection.SourceLanguage.CultureInfo), null,
                GetRecognizers(languageDirection), memory == null ? TokenizerFlags.DefaultFlags : memory.TokenizerFlags);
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
                    ILanguageDirection languageDirection = LanguageDirectionsOf(file).FirstOrDefault();
                    BuiltinRecognizers recognizers = languageDirection == null ? BuiltinRecognizers.RecognizeAll : GetRecognizers(languageDirection);
                    tokenizer = new Tokenizer(TokenizerSetupFactory.Create(new CultureCode(file.Language.CultureInfo), recognizers));
                    _tokenizers[file.Language.IsoAbbreviation] = tokenizer;
                }
                return tokenizer;
            }
        }

        /// <summary>
        /// The language resources of the memories of the file's language direction (of every language direction of
        /// the project for a source file).
        /// </summary>
        public IResourceDataAccessor GetResourceDataAccessor(ITranslatableFile file)
        {
            return GetResourceDataAccessor(LanguageDirectionsOf(file));
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _tokenizers.Clear();
                _languageResources.Clear();
                _translationMemories.Clear();
                _resourceDataAccessors.Clear();
            }
        }

        private IResourceDataAccessor GetResourceDataAccessor(ILanguageDirection[] languageDirections)
        {
            string key = string.Join("|", languageDirections.Select(Key));
            lock (_lock)
            {
                IResourceDataAccessor accessor;
                if (!_resourceDataAccessors.TryGetValue(key, out accessor))
                {
                    LanguageResource[] resources = languageDirections.SelectMany(GetTranslationMemories).Distinct()
                        .OfType<AbstractLocalTranslationMemory>().SelectMany(memory => memory.GetLanguageResources()).ToArray();
                    accessor = new LanguageResourcesDataAccessor(() => resources);
                    _resourceDataAccessors[key] = accessor;
                }
                return accessor;
            }
        }

        /// <summary>
        /// The translation memories of the language direction's cascade, in its order.
        /// </summary>
        private ITranslationMemory[] GetTranslationMemories(ILanguageDirection languageDirection)
        {
            string key = Key(languageDirection);
            lock (_lock)
            {
                ITranslationMemory[] memories;
                if (!_translationMemories.TryGetValue(key, out memories))
                {
                    memories = LanguageDirectionHelper.CreateCascade(languageDirection, true).CascadeEntries
                        .Select(entry => entry.TranslationProviderLanguageDirection.TranslationProvider).OfType<ITranslationMemory>().ToArray();
                    _translationMemories[key] = memories;
                }
                return memories;
            }
        }

        private static ILanguageDirection[] LanguageDirectionsOf(ITranslatableFile file)
        {
            return file.LanguageDirection != null ? new[] { file.LanguageDirection } : LanguageDirectionsOf(file.Project, file.Language);
        }

        private static ILanguageDirection[] LanguageDirectionsOf(IProject project, Language language)
        {
            return project.LanguageDirections.Where(direction => direction.SourceLanguage.Equals(language) || direction.TargetLanguage.Equals(language)).ToArray();
        }

        private static string Key(ILanguageDirection languageDirection)
        {
            return languageDirection.SourceLanguage.IsoAbbreviation + ">" + languageDirection.TargetLanguage.IsoAbbreviation;
        }
    }
}
