/*
 * Tokenizes a file's source segment. It gets the cached tokenizer for the file and picks the
 * language: the file's own language for a source file, otherwise its direction's source language.
 * It builds a linguistic segment in that language's culture and returns the tokenizer's tokens,
 * with ICU tokenization on or off as requested.
 */
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System.Collections.Generic;
using ISegment = Garletor.FileTypeSupport.Framework.BilingualApi.ISegment;

namespace Garletor.TranslationStudio.LanguageCloud.Statistics
{
    public class TokensProvider : ITokensProvider
    {
        private readonly ILanguageObjectsCache _languageObjectsCache;
        public TokensProvider(ILanguageObjectsCache languageObjectsCache)
        {
            
            _languageObjectsCache = languageObjectsCache;
        }

        public List<Token> GetTokens(ITranslatableFile translatableFile, ISegment sourceSegment, bool enableIcuTokenization)
        {
            var tokenizer = _languageObjectsCache.GetTokenizer(translatableFile);
            var language = translatableFile.IsSource ? translatableFile.Language : translatableFile.LanguageDirection.SourceLanguage;
            var linguaSegment = TUConverter.BuildLinguaSegment(language.CultureInfo, sourceSegment, false);
            return tokenizer.GetTokens(linguaSegment, enableIcuTokenization);
        }
    }
}
