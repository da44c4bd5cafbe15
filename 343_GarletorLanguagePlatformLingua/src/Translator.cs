using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.Lingua
{
	/// <summary>
	/// Makes translation proposals: the stored translation with the placeables (numbers, dates,
	/// measurements...) the stored source and the document's source differ in replaced by the
	/// document's, written in the target language's format (except the kinds the settings' auto-localization switches
	/// off, kept as the memory has them).
	/// </summary>
	public class Translator
	{
		private readonly SearchSettings _settings;

		public Translator(SearchSettings settings, ICultureMetadataManager cultureMetadataManager)
		{
			_settings = settings ?? new SearchSettings();
			CultureMetadataManager = cultureMetadataManager;
		}

		public ICultureMetadataManager CultureMetadataManager { get; }

		public TokenizationContext SourceTokenizationContext { get; set; }

		public TokenizationContext TargetTokenizationContext { get; set; }

		/// <summary>
		/// Sets the result's translation proposal from its memory unit and the document's segment.
		/// </summary>
		public Task CreateTranslationProposalAsync(SearchResult searchResult, Segment docSourceSegment, LanguageTools targetLanguageTools)
		{
			if (searchResult == null)
				throw new ArgumentNullException(nameof(searchResult));
			searchResult.TranslationProposal = MakeProposal(searchResult.MemoryTranslationUnit, docSourceSegment, searchResult.ScoringResult);
			return Task.CompletedTask;
		}

		/// <summary>
		/// Makes a search result from one translated unit, scored against the document's segment.
		/// </summary>
		public async Task<SearchResult> CreateTranslationProposalAsync(TranslationUnit translatedSegment, Segment docSourceSegment,
			LanguageTools sourceLanguageTools, LanguageTools targetLanguageTools)
		{
			await sourceLanguageTools.EnsureTokenizedSegmentAsync(translatedSegment.SourceSegment);
			await targetLanguageTools.EnsureTokenizedSegmentAsync(translatedSegment.TargetSegment);
			await sourceLanguageTools.EnsureTokenizedSegmentAsync(docSourceSegment);
			SearchResult result = new SearchResult(translatedSegment)
			{
				ScoringResult = new ScoringResult
				{
					BaseScore = FuzzyMatcher.Score(docSourceSegment.Tokens, translatedSegment.SourceSegment.Tokens)
				}
			};
			await CreateTranslationProposalAsync(result, docSourceSegment, targetLanguageTools);
			return result;
		}

		private TranslationUnit MakeProposal(TranslationUnit memoryTu, Segment docSource, ScoringResult scoring)
		{
			TranslationUnit proposal = memoryTu.Duplicate();
			proposal.SourceSegment = docSource?.Duplicate() ?? proposal.SourceSegment;
			if (docSource?.Tokens == null || memoryTu.SourceSegment?.Tokens == null || memoryTu.TargetSegment?.Tokens == null)
				return proposal;

			// Pair the placeables of the two sources in order, kind by kind; a stored target placeable
			// that stands for a changed source placeable (same kind and value) takes the document's.
			List<(Token memory, Token document)> changed = new List<(Token, Token)>();
			foreach (TokenType type in memoryTu.SourceSegment.Tokens.Where(t => t.IsSubstitutable && !(t is TagToken)).Select(t => t.Type).Distinct())
			{
				BuiltinRecognizers recognizer;
				if (Recognizers.TryGetValue(type, out recognizer) && ((_settings.AutoLocalizationSettings?.DisableAutoSubstitution ?? BuiltinRecognizers.RecognizeNone) & recognizer) != 0)
					continue;
				List<Token> mem = memoryTu.SourceSegment.Tokens.Where(t => t.Type == type).ToList();
				List<Token> doc = docSource.Tokens.Where(t => t.Type == type).ToList();
				for (int i = 0; i < mem.Count && i < doc.Count; i++)
				{
					if (!mem[i].Equals(doc[i]))
						changed.Add((mem[i], doc[i]));
				}
			}
			if (changed.Count == 0)
				return proposal;
			Dictionary<Token, Token> replacements = new Dictionary<Token, Token>();
			foreach (Token t in memoryTu.TargetSegment.Tokens.Where(t => t.IsSubstitutable && !(t is TagToken)))
			{
				int i = changed.FindIndex(c => c.memory.Type == t.Type && SameValue(c.memory, t));
				if (i >= 0)
				{
					replacements[t] = changed[i].document;
					changed.RemoveAt(i);
				}
			}
			if (replacements.Count == 0)
				return proposal;

			CultureInfo target = proposal.TargetSegment.Culture;
			int resolved = 0;
			Segment rebuilt = new Segment(target);
			for (int index = 0; index < memoryTu.TargetSegment.Elements.Count; index++)
			{
				Text text = memoryTu.TargetSegment.Elements[index] as Text;
				if (text == null)
				{
					rebuilt.Add(memoryTu.TargetSegment.Elements[index].Duplicate());
					continue;
				}
				string s = text.Value ?? string.Empty;
				int pos = 0;
				foreach (Token t in memoryTu.TargetSegment.Tokens.Where(t => t.Span != null && t.Span.From.Index == index).OrderBy(t => t.Span.From.Position))
				{
					Token replacement;
					if (t.Text == null || !replacements.TryGetValue(t, out replacement))
						continue;
					rebuilt.Add(s.Substring(pos, t.Span.From.Position - pos));
					rebuilt.Add(Localize(replacement, t, target));
					pos = t.Span.From.Position + t.Text.Length;
					resolved++;
				}
				rebuilt.Add(s.Substring(pos));
			}
			proposal.TargetSegment = rebuilt;
			if (scoring != null)
			{
				scoring.ResolvedPlaceables = resolved;
				Penalty penalty = _settings.FindPenalty(PenaltyType.AutoLocalization);
				if (penalty != null && resolved > 0)
					scoring.ApplyPenalty(new AppliedPenalty(PenaltyType.AutoLocalization, penalty.Malus));
			}
			return proposal;
		}

		/// <summary>
		/// The recognizer whose placeables auto-localization can leave as the memory has them, of each kind.
		/// </summary>
		private static readonly Dictionary<TokenType, BuiltinRecognizers> Recognizers = new Dictionary<TokenType, BuiltinRecognizers>
		{
			{ TokenType.Date, BuiltinRecognizers.RecognizeDates },
			{ TokenType.Time, BuiltinRecognizers.RecognizeTimes },
			{ TokenType.Number, BuiltinRecognizers.RecognizeNumbers },
			{ TokenType.Measurement, BuiltinRecognizers.RecognizeMeasurements },
			{ TokenType.Acronym, BuiltinRecognizers.RecognizeAcronyms },
			{ TokenType.Variable, BuiltinRecognizers.RecognizeVariables },
			{ TokenType.AlphaNumeric, BuiltinRecognizers.RecognizeAlphaNumeric }
		};

		/// <summary>
		/// The white space a measurement is written with between its number and its unit.
		/// </summary>
		private static string UnitSeparator(MeasureToken measure)
		{
			string number = measure.Text.Substring(0, measure.Text.Length - measure.UnitString.Length);
			return number.Substring(number.TrimEnd().Length);
		}

		private static bool SameValue(Token a, Token b)
		{
			if (a is NumberToken na && b is NumberToken nb)
				return na.Value.Equals(nb.Value);
			if (a is DateTimeToken da && b is DateTimeToken db)
				return da.Value == db.Value;
			return string.Equals(a.Text, b.Text, StringComparison.Ordinal);
		}

		/// <summary>
		/// The document's placeable written for the target language in place of the memory's; a measurement's unit is
		/// separated from its number as the settings' auto-localization says.
		/// </summary>
		private string Localize(Token token, Token memory, CultureInfo culture)
		{
			AutoLocalizationSettings localization = _settings.AutoLocalizationSettings;
			if (token is MeasureToken measure && localization != null)
			{
				string separator = localization.UnitSeparationMode == UnitSeparationMode.UseNoSeparator ? string.Empty
					: localization.UnitSeparationMode == UnitSeparationMode.UseSpace ? " "
					: localization.UnitSeparationMode == UnitSeparationMode.UseSetSeparator ? localization.UnitSeparator?.ToString() ?? " "
					: UnitSeparator(localization.LocalizationParametersSource == LocalizationParametersSource.Manual ? (MeasureToken)memory : measure);
				return new NumberToken(measure.Text, measure.Value).Localize(culture) + separator + measure.UnitString;
			}
			NumberToken number = token as NumberToken;
			if (number != null)
				return number.Localize(culture);
			DateTimeToken date = token as DateTimeToken;
			if (date != null)
				return date.Localize(culture);
			return token.Text;
		}
	}
}
