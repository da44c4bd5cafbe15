/*
 * Returns the tokens of a source segment in a translatable file, with a flag that turns ICU
 * tokenization on or off.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ITokensProvider
    {
        List<Token> GetTokens(ITranslatableFile translatableFile, ISegment sourceSegment, bool enableIcuTokenization);
    }
}
