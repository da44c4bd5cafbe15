/*
 * Exercises the linguistic layer through its public calls. It covers the tokenizer's placeable
 * recognition and word breaking, fuzzy scores and identity hashes of token arrays, and filter
 * expressions built by hand and validated against field definitions. It also covers edit scripts
 * that change field values and text, and a translation proposal that carries the document's
 * numbers into the target language's format. Seg builds a segment from mixed strings and elements,
 * and Tokens tokenizes it with a setup taken from that segment's culture, so every expectation
 * depends on the culture passed to Seg.
 */
using System.Globalization;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.Core.Globalization;
using Xunit;

namespace Garletor.Language.Tests
{
	public class LinguisticRulesTests
	{
		/// <summary>
		/// Strings become text, and every other part is cast to SegmentElement, so passing any
		/// other type throws InvalidCastException.
		/// </summary>
		private static Segment Seg(string culture, params object[] parts)
		{
			Segment s = new Segment(CultureInfo.GetCultureInfo(culture));
			foreach (object p in parts)
			{
				if (p is string text)
					s.Add(text);
				else
					s.Add((SegmentElement)p);
			}
			return s;
		}

		private static Token[] Tokens(Segment s, TokenizerFlags flags = TokenizerFlags.DefaultFlags)
		{
			return new Tokenizer(new TokenizerSetup { Culture = s.Culture, TokenizerFlags = flags }).Tokenize(s).ToArray();
		}

		[Fact]
		public void TokenizerRecognizesPlaceablesAndBreaksWordsAsItsFlagsSay()
		{
			// Whitespace tokens are removed first, so the indexes below count only the other
			// tokens. The German number "1.234,5" is read with "." as the group separator and ","
			// as the decimal separator, giving 1234.5, and its unit is kept apart.
			Token[] t = Tokens(Seg("de-DE", "Es kostet 1.234,5 kg (ca. 2024-01-31) ", new Tag(TagType.Standalone, "x", 1), "Ünter-Äpfel"))
				.Where(x => !x.IsWhitespace).ToArray();
			MeasureToken measure = Assert.IsType<MeasureToken>(t[2]);
			Assert.Equal(1234.5, measure.Value);
			Assert.Equal("kg", measure.UnitString);
			Assert.Equal(TokenType.OpeningPunctuation, t[3].Type);
			Assert.IsType<DateTimeToken>(t[6]);
			Assert.Equal(TokenType.Tag, t[8].Type);
			// With default flags the hyphenated word splits into word, hyphen and word, while
			// NoFlags keeps it as a single token.
			Assert.Equal(new[] { "Ünter", "-", "Äpfel" }, t.Skip(9).Select(x => x.Text));
			Assert.Equal("Ünter-Äpfel", Tokens(Seg("de-DE", "Ünter-Äpfel"), TokenizerFlags.NoFlags).Single().Text);
			// Three characters of Japanese, written without spaces, give three tokens.
			Assert.Equal(3, Tokens(Seg("ja-JP", "日本語")).Length);
		}

		[Fact]
		public void FuzzyScoresCountEditsOverWordsAndSparePlaceablesAndCase()
		{
			Token[] a = Tokens(Seg("en-US", "Press the red button 3 times."));
			// Changing only the number still scores 100, as numbers are placeables. Changing the
			// case of one word scores 97, replacing one word scores 85, and a sentence with no
			// shared word scores 0.
			Assert.Equal(100, FuzzyMatcher.Score(a, Tokens(Seg("en-US", "Press the red button 7 times."))));
			Assert.Equal(97, FuzzyMatcher.Score(a, Tokens(Seg("en-US", "Press the Red button 3 times."))));
			Assert.Equal(85, FuzzyMatcher.Score(a, Tokens(Seg("en-US", "Press the green button 3 times."))));
			Assert.Equal(0, FuzzyMatcher.Score(a, Tokens(Seg("en-US", "Completely unrelated words without any overlap here"))));
			// The identity hash does not change when only the number's value changes, but it does
			// change with the case of the first word.
			Assert.Equal(SegmentHasher.ComputeIdentityHash(a), SegmentHasher.ComputeIdentityHash(Tokens(Seg("en-US", "Press the red button 9 times."))));
			Assert.NotEqual(SegmentHasher.ComputeIdentityHash(a), SegmentHasher.ComputeIdentityHash(Tokens(Seg("en-US", "press the red button 3 times."))));
		}

		[Fact]
		public void FiltersCompareByTheTypeOfTheirFieldAndCombine()
		{
			TranslationUnit tu = new TranslationUnit(Seg("en-US", "a"), Seg("de-DE", "b"));
			tu.FieldValues.Add(new IntFieldValue("Words", 12));
			tu.FieldValues.Add(new MultipleStringFieldValue("Tags", new[] { "ui", "legal" }));
			// Greater compares the unit's integer 12 against 9. Contains finds "LEGAL" among
			// {"ui", "legal"}, so the string comparison ignores case.
			FilterExpression big = new AtomicExpression(new IntFieldValue("Words", 9), AtomicExpression.Operator.Greater);
			FilterExpression legal = new AtomicExpression(new MultipleStringFieldValue("Tags", new[] { "LEGAL" }), AtomicExpression.Operator.Contains);
			Assert.True(new ComposedExpression(big, ComposedExpression.Operator.And, legal).Evaluate(tu));
			// Not uses only its left operand, so the right one may be null.
			Assert.False(new ComposedExpression(big, ComposedExpression.Operator.Not, null).Evaluate(tu));
			// A field the unit does not carry evaluates as not equal to any value.
			Assert.True(new AtomicExpression(new SingleStringFieldValue("Missing", "x"), AtomicExpression.Operator.NotEqual).Evaluate(tu));

			FieldDefinitions fields = new FieldDefinitions(new[] { new Field("Words", FieldValueType.Integer) });
			// Validate compares the value's type with the defined field's type, here a string
			// against an integer field. A field missing from the definitions, such as Tags, gives
			// ErrorFilterUnknownField.
			Assert.Equal(ErrorCode.TMIncompatibleFieldTypes, Assert.Throws<LanguagePlatformException>(() =>
				new AtomicExpression(new SingleStringFieldValue("Words", "x"), AtomicExpression.Operator.Equal).Validate(fields, false)).ErrorCode);
			Assert.Equal(ErrorCode.ErrorFilterUnknownField, Assert.Throws<LanguagePlatformException>(() => legal.Validate(fields, false)).ErrorCode);
		}

		[Fact]
		public void EditScriptsChangeFieldsAndTextAndRefuseSystemFields()
		{
			TranslationUnit tu = new TranslationUnit(Seg("en-US", "Click ", new Tag(TagType.Start, "b", 1), "OK", new Tag(TagType.End, "b", 1)), Seg("de-DE", "OK klicken"));
			tu.FieldValues.Add(new MultipleStringFieldValue("Tags", new[] { "ui" }));
			// The actions run in the order added: append "web" to Tags, replace "ok" in any case,
			// then rename Tags to Labels. The replacement keeps the tag pair around the replaced
			// word.
			EditScript script = new EditScript();
			script.Add(new EditActionChangeFieldValue(new MultipleStringFieldValue("Tags", new[] { "web" }), Mode.Append));
			script.Add(new EditActionSearchReplace { SearchPattern = "ok", ReplacementPattern = "Cancel", IgnoreCase = true });
			script.Add(new EditActionRenameField("Tags", "Labels"));
			Assert.True(script.Apply(tu));
			Assert.Equal(new[] { "ui", "web" }, ((MultipleStringFieldValue)tu.FieldValues["Labels"]).Values);
			Assert.Equal("Click <1 id=b>Cancel</1>", tu.SourceSegment.ToString());

			// With StopOnFirstMatch, deleting the tags changes the unit, so the action that would
			// delete all field values does not run and the one field remains.
			EditScript stopping = new EditScript { Continuation = Continuation.StopOnFirstMatch };
			stopping.Add(new EditActionDeleteTags());
			stopping.Add(new EditActionDeleteAllFieldValues());
			Assert.True(stopping.Apply(tu));
			Assert.Equal("Click Cancel", tu.SourceSegment.ToString());
			Assert.Equal(1, tu.FieldValues.Count);

			FieldDefinitions fields = new FieldDefinitions(new[] { new Field("Labels", FieldValueType.MultipleString) });
			// "chu" is refused as a system field even though the definitions do not list it, and a
			// search-replace action with no search pattern is refused.
			Assert.Equal(ErrorCode.EditScriptSystemField, Assert.Throws<LanguagePlatformException>(() =>
				new EditActionChangeFieldValue(new SingleStringFieldValue("chu", "me"), Mode.Replace).Validate(fields)).ErrorCode);
			Assert.Equal(ErrorCode.EditScriptEmptySearchPattern, Assert.Throws<LanguagePlatformException>(() =>
				new EditActionSearchReplace().Validate(fields)).ErrorCode);
		}

		[Fact]
		public void TranslationProposalTakesTheDocumentsPlaceablesInTheTargetFormat()
		{
			// Both tool sets enable every built-in recognizer, so that the numbers in these
			// segments are handled as placeables.
			LanguageTools en = new LanguageTools(null, new CultureCode("en-US"), null, BuiltinRecognizers.RecognizeAll, TokenizerFlags.DefaultFlags);
			LanguageTools de = new LanguageTools(null, new CultureCode("de-DE"), null, BuiltinRecognizers.RecognizeAll, TokenizerFlags.DefaultFlags);
			TranslationUnit memory = new TranslationUnit(Seg("en-US", "Version 2.5 needs 300 MB."), Seg("de-DE", "Version 2,5 braucht 300 MB."));
			// The document's numbers differ from the memory's, yet the match stays 100. The
			// proposal writes them in German format ("3,5", "1.200"), while the memory unit's
			// target keeps its own numbers. Result blocks until the asynchronous call finishes.
			SearchResult result = TUOperations.CreateTranslationProposalAsync(memory, Seg("en-US", "Version 3.5 needs 1,200 MB."), en, de).Result;
			Assert.Equal(100, result.ScoringResult.Match);
			Assert.Equal("Version 3,5 braucht 1.200 MB.", result.TranslationProposal.TargetSegment.ToPlain());
			Assert.Equal("Version 2,5 braucht 300 MB.", result.MemoryTranslationUnit.TargetSegment.ToPlain());
		}
	}
}
