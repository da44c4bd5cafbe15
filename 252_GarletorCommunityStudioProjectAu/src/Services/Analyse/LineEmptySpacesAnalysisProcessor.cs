/*
 * Counts whitespace characters in source segments as a bilingual content handler. The constructor
 * builds a tokenizer for the source culture that is set to emit whitespace tokens. Each paragraph
 * unit passed to ProcessParagraphUnit converts every segment pair's source, tokenizes it and adds
 * the length of each whitespace token to a running total. That total only grows across calls for
 * the life of the instance and is read through TotalCount.
 */
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using System.Linq;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	public class LineEmptySpacesAnalysisProcessor : AbstractBilingualContentHandler
	{
		private readonly Language sourceLanguage;
		private readonly Tokenizer tokenizer;
		private int totalCount;

		public LineEmptySpacesAnalysisProcessor(Language sourceLanguage)
		{
			totalCount = 0;
			this.sourceLanguage = sourceLanguage;

			var recognizer = BuiltinRecognizers.RecognizeDates | BuiltinRecognizers.RecognizeTimes | BuiltinRecognizers.RecognizeNumbers | BuiltinRecognizers.RecognizeAcronyms |
							 BuiltinRecognizers.RecognizeVariables | BuiltinRecognizers.RecognizeMeasurements | BuiltinRecognizers.RecognizeAlphaNumeric;

			var tokenizerSetup = TokenizerSetupFactory.Create(sourceLanguage.CultureInfo, recognizer);
			tokenizerSetup.CreateWhitespaceTokens = true;
			tokenizer = new Tokenizer(tokenizerSetup);
		}

		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			foreach (var segmentPair in paragraphUnit.SegmentPairs)
			{
				var sourceSegment = TUConverter.BuildLinguaSegment(sourceLanguage.CultureInfo, segmentPair.Source, false, false, false);
				var tokens = tokenizer.Tokenize(sourceSegment);
				foreach (var token in tokens.Where(x => x.IsWhitespace))
				{
					// Adds text length rather than token count, so a token of three spaces adds 3.
					totalCount = totalCount + token.Text.Length;
				}
			}
		}

		public int TotalCount { get { return totalCount; } }
	}
}
