/*
 * Counts the words of one bilingual segment asynchronously, in the given language and with the
 * supplied tokenizer, and returns the counts as WordCounts.
 */
using System.Threading.Tasks;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Bilingual
{
	public interface IBilingualHelper
	{
		Task<WordCounts> GetWordCountAsync(ISegment segment, string language, Tokenizer tokenizer);
	}
}
