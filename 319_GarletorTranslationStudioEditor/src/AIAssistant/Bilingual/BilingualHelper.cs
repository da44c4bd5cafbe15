/*
 * Counts the words in a bilingual segment. The segment is turned into a lingua segment for the
 * given language and tokenized asynchronously with the supplied tokenizer. The resulting tokens
 * are wrapped in a WordCounts object, which is returned to the caller.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryTools;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Bilingual
{
    public class BilingualHelper : IBilingualHelper
    {
        [ExcludeFromCodeCoverage]
        public async Task<WordCounts> GetWordCountAsync(ISegment segment, string language, Tokenizer tokenizer)
        {
            var linguaSegment = TUConverter.BuildLinguaSegment(language, segment, false, false, false);

            var tokens = await tokenizer.TokenizeAsync(linguaSegment);
            return new WordCounts(tokens);
        }
    }
}
