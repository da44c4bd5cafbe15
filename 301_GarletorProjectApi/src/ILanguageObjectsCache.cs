using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Core.LanguageProcessing;
using Garletor.Core.LanguageProcessing.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Lingua;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// helps caching language objects (tokenizers,resource bundles) for a translatable file.    
    /// </summary>
    public interface ILanguageObjectsCache : IDisposable
    {
        /// <summary>
        /// gets a new/cached resource bundle collection for a translatable file. Always use this method when you want to get resource bundle for a file. (instead of instanciating one)        
        /// </summary>
        LanguageResourceBundleCollection GetLanguageResources(ITranslatableFile file);

        /// <summary>
        /// gets a new/cached resource bundle for a project language in a project. Always use this method when you want to get resource bundle instead of instanciating one.
        /// </summary>
        /// <param name="project">The IProject to get the language resource bundle for.</param>
        /// <param name="language">The project language.</param>
        LanguageResourceBundleCollection GetLanguageResources(IProject project, Language language);
        /// <summary>
        /// gets a recognizers instance for the provided language direction
        /// </summary>
        /// <param name="languageDirection">language direction for which to get a recognizer</param>
        /// <returns>a recognizers instance</returns>
        BuiltinRecognizers GetRecognizers(ILanguageDirection languageDirection);

        /// <summary>
        /// gets language tools instance for the specified language direction
        /// </summary>
        /// <param name="languageDirection">the language direction</param>
        /// <returns>a language tools instance</returns>
        LanguageTools GetLanguageTools(ILanguageDirection languageDirection);
        
        /// <summary>
        /// Returns a language tools instance for the given source and target language cultures.
        /// </summary>
        /// <param name="sourceLanguage">source language</param>
        /// <param name="targetLanguage">target language</param>
        /// <param name="languageResources">language resources</param>
        /// <param name="recognizers">recognizers</param>
        /// <returns>language tools instance</returns>
        LanguageTools GetLanguageTools(Language sourceLanguage, Language targetLanguage, LanguageResources languageResources, BuiltinRecognizers recognizers);
        /// <summary>
        /// gets a tokenizer for the specified file
        /// </summary>
        /// <param name="file">the file</param>
        /// <returns>a tokenizer instance</returns>
        Tokenizer GetTokenizer(ITranslatableFile file);
        /// <summary>
        /// gets a resource data accessor for the provided file
        /// </summary>
        /// <param name="file">the file for which to get the accessor</param>
        /// <returns>a resource data accessor instance</returns>
        IResourceDataAccessor GetResourceDataAccessor(ITranslatableFile file);
    }
}
