/*
 * Measures how much a segment changed and counts words in a segment. Both methods build a fresh
 * tokenizer for the given culture in the same way, with whitespace tokens and every builtin
 * recognizer enabled, so no state is shared between calls. The edit distance works on plain text
 * pulled from each segment, while the word count tokenizes a lingua segment built from the whole
 * segment.
 */
using System.Threading.Tasks;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.EditDistance;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.TranslationStudioAutomation.IntegrationApi.Extensions;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
	/// <summary>
	/// Options passed straight through to the edit-distance computer; the two normalization flags
	/// default to true.
	/// </summary>
	public class EditDistanceComputeParams
	{
	    public bool ComputeDiagonalOnly { get; set; }

	    public bool DiagonalOnly { get; set; }

	    public bool CharactersNormalizeSafely { get; set; } = true;
	    
	    public bool ApplySmallChangeAdjustment { get; set; } = true;
	}


	public static class SegmentOperations
	{
		public static async Task<EditDistance> GetEditDistanceAsync(ISegment original, ISegment updated, CultureCode cultureCode,  EditDistanceComputeParams computeParams)
		{
			var tokenizerParams = TokenizerSetupFactory.Create(cultureCode);
			tokenizerParams.CreateWhitespaceTokens = true;
			tokenizerParams.BuiltinRecognizers = BuiltinRecognizers.RecognizeAll;
			var tokenizer = await Tokenizer.CreateAsync(tokenizerParams, LanguageRegistryApi.Instance.CultureMetadataManager);
			var textVisitor = new SegmentTextVisitor();
			// Both sides use the same JustText detail level, so the two token lists are built from
			// comparable text.
			var originalText = textVisitor.GetText(original, SegmentTextVisitor.DetailLevel.JustText);
			var updatedText = textVisitor.GetText(updated, SegmentTextVisitor.DetailLevel.JustText);
			var originalTokens = await tokenizer.GetTokensAsync(originalText, true);
			var updatedTokens = await tokenizer.GetTokensAsync(updatedText, true);
			var computer = new SegmentEditDistanceComputer();
			// The tokens already carry recognized entities, so the computer is given
			// RecognizeNone. The second element of the returned pair is discarded.
			var(editDistance, _) = await computer.ComputeEditDistanceAsync(originalTokens, updatedTokens, computeParams.ComputeDiagonalOnly, BuiltinRecognizers.RecognizeNone, computeParams.CharactersNormalizeSafely, computeParams.ApplySmallChangeAdjustment, computeParams.DiagonalOnly);
			return editDistance;
		}

		
		public static async Task<WordCounts> GetWordCountAsync(ISegment segment, CultureCode cultureCode)
		{
			// A null segment counts as zero words and returns before any tokenizer is built.
			if (segment == null) return new WordCounts { Words = 0 };
			var tokenizerParams = TokenizerSetupFactory.Create(cultureCode);
			tokenizerParams.CreateWhitespaceTokens = true;
			tokenizerParams.BuiltinRecognizers = BuiltinRecognizers.RecognizeAll;
			var tokenizer = await Tokenizer.CreateAsync(tokenizerParams, LanguageRegistryApi.Instance.CultureMetadataManager);
			var linguaSource = TUConverter.BuildLinguaSegment(cultureCode, segment, false, false, false);
			var tokens = await tokenizer.GetTokensAsync(linguaSource, true);
			// The counts are derived from the token list produced just above.
			return new WordCounts(tokens);
		}
	}
}
