/*
 * Tests tag repair. Given a source segment with tag pairs, an untagged target and an alignment
 * between token positions, TagRepairer first works out where each missing tag pair belongs and
 * then applies those placements to build a new target. The fragment tests do the same for the part
 * of a document covered by a fragment match. The last test covers the echo translation source.
 * Tokenized must create whitespace tokens, since every position in the alignments counts spaces
 * and tags as tokens.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.Core.MatchRepair;
using Garletor.Core.MatchRepair.Core;
using Garletor.LanguagePlatform.Core;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core.Tokenization;
using Xunit;

namespace Garletor.Language.Tests
{
	public class MatchRepairTests
	{
		private static Segment Tokenized(string culture, params SegmentElement[] elements)
		{
			Segment segment = new Segment(CultureInfo.GetCultureInfo(culture));
			segment.AddRange(elements);
			// Whitespace tokens are created so that the alignment spans, which count spaces and
			// tags, line up with this segment's tokens.
			segment.Tokens = new Tokenizer(new TokenizerSetup { Culture = segment.Culture, CreateWhitespaceTokens = true }).Tokenize(segment);
			return segment;
		}

		// "Press <b>Save</b> now" (tokens: Press, ' ', <b>, Save, </b>, ' ', now) and "Jetzt Speichern drücken".
		private static Segment Source(int anchor = 1)
		{
			return Tokenized("en-US", new Text("Press "), new Tag(TagType.Start, "b", anchor), new Text("Save"), new Tag(TagType.End, "b", anchor), new Text(" now"));
		}

		/// <summary>
		/// Its tokens are Jetzt, space, Speichern, space and drücken, five in all, which is the
		/// target length used in every alignment here.
		/// </summary>
		private static readonly Segment Target = Tokenized("de-DE", new Text("Jetzt Speichern drücken"));

		/// <summary>
		/// Against the seven tokens of Source, the pairs map Press to drücken and now to Jetzt,
		/// and, when withSave is set, Save to Speichern. Passing 6 as the source length makes the
		/// set one token shorter than Source.
		/// </summary>
		private static LiftAlignedSpanPairSet Alignment(bool withSave, short sourceLength = 7)
		{
			LiftAlignedSpanPairSet set = new LiftAlignedSpanPairSet(sourceLength, 5);
			set.Add(new LiftAlignedSpanPair(0, 1, 4, 1));
			set.Add(new LiftAlignedSpanPair(6, 1, 0, 1));
			if (withSave)
				set.Add(new LiftAlignedSpanPair(3, 1, 2, 1));
			return set;
		}

		[Fact]
		public void TagPairsOfTheSourceArePlacedAroundTheirAlignedTranslation()
		{
			Segment source = Source();
			// Source has one tag pair, so exactly one placement is expected.
			List<TagPlacementResult> placements = TagRepairer.GetMissingTargetTagPlacements(source, Target, Alignment(true));
			TagPlacementResult placement = placements.Single();
			Assert.Equal(TagPlacementResultType.Success, placement.ResultType);

			Segment repaired = TagRepairer.ApplyTargetTagPlacements(source, Target, placements);
			Assert.Equal("Jetzt <1 id=b>Speichern</1> drücken", repaired.ToString());
			// The repaired start tag keeps the source tag's alignment anchor, and the shared
			// Target itself is left unchanged.
			Assert.Equal(source.Elements.OfType<Tag>().First().AlignmentAnchor, repaired.Elements.OfType<Tag>().First().AlignmentAnchor);
			Assert.True(repaired.VerifyTokenSpans());
			Assert.Equal("Jetzt Speichern drücken", Target.ToString());
		}

		[Fact]
		public void TagPairsPlacedSideBySideFollowOneAnother()
		{
			// "Press <b>Save</b><i>now</i>": "Save" goes to "Speichern " and "now" to the "drücken" right after it.
			Segment source = Tokenized("en-US", new Text("Press "), new Tag(TagType.Start, "b", 1), new Text("Save"), new Tag(TagType.End, "b", 1),
				new Tag(TagType.Start, "i", 2), new Text("now"), new Tag(TagType.End, "i", 2));
			// The eight source tokens are Press, space, <b>, Save, </b>, <i>, now and </i>. Save
			// maps to target tokens 2 and 3 (Speichern and the space after it) and now maps to
			// drücken, so the closing b tag lands right before the opening i tag.
			LiftAlignedSpanPairSet alignment = new LiftAlignedSpanPairSet(8, 5);
			alignment.Add(new LiftAlignedSpanPair(0, 1, 0, 1));
			alignment.Add(new LiftAlignedSpanPair(3, 1, 2, 2));
			alignment.Add(new LiftAlignedSpanPair(6, 1, 4, 1));
			List<TagPlacementResult> placements = TagRepairer.GetMissingTargetTagPlacements(source, Target, alignment);
			Assert.All(placements, p => Assert.Equal(TagPlacementResultType.Success, p.ResultType));

			Segment repaired = TagRepairer.ApplyTargetTagPlacements(source, Target, placements);
			Assert.Equal("Jetzt <1 id=b>Speichern </1><2 id=i>drücken</2>", repaired?.ToString());
		}

		[Fact]
		public void PlacementsThatTheAlignmentCannotSupportAreRefused()
		{
			// Without Save aligned, the tagged word has no target, which gives
			// InsufficientSourceCoverage, and an empty alignment gives TUEmptyOrTooLarge. A source
			// length of 6 for seven tokens, or a tag anchor of 0, makes the call return null
			// rather than a list.
			Assert.Equal(TagPlacementResultType.InsufficientSourceCoverage,
				TagRepairer.GetMissingTargetTagPlacements(Source(), Target, Alignment(false)).Single().ResultType);
			Assert.Equal(TagPlacementResultType.TUEmptyOrTooLarge,
				TagRepairer.GetMissingTargetTagPlacements(Source(), Target, new LiftAlignedSpanPairSet()).Single().ResultType);
			Assert.Null(TagRepairer.GetMissingTargetTagPlacements(Source(), Target, Alignment(true, 6)));
			Assert.Null(TagRepairer.GetMissingTargetTagPlacements(Source(anchor: 0), Target, Alignment(true)));
		}

		[Fact]
		public void FragmentTranslationsGetTheDocumentsTagsAroundTheirAlignedWords()
		{
			// Document "Press <b>Save</b> file"; the fragment "<b>Save</b> file" (tokens 2-6) matched "Save file" = "Datei speichern".
			Segment doc = Tokenized("en-US", new Text("Press "), new Tag(TagType.Start, "b", 1), new Text("Save"), new Tag(TagType.End, "b", 1), new Text(" file"));
			LiftAlignedSpanPairSet alignment = new LiftAlignedSpanPairSet(3, 3);
			alignment.Add(new LiftAlignedSpanPair(0, 1, 2, 1));
			alignment.Add(new LiftAlignedSpanPair(2, 1, 0, 1));
			FragmentMatchDetails match = new FragmentMatchDetails
			{
				Source = Tokenized("en-US", new Text("Save file")), Target = Tokenized("de-DE", new Text("Datei speichern")),
				QueryTokenIndex = 2, QueryTokenCount = 5, MatchTokenIndex = 0, MatchTokenCount = 3,
				TranslationTokenIndex = 0, TranslationTokenCount = 3, AlignmentData = alignment
			};
			TagRepairer repairer = new TagRepairer(CultureInfo.GetCultureInfo("en-US"), CultureInfo.GetCultureInfo("de-DE"));
			List<Token> repaired = repairer.AugmentFragmentTranslation(doc, match, false);
			Assert.Equal("Datei <1 id=b>speichern</1>", string.Concat(repaired.Select(t => t.Text)));

			// An alignment sized for four source tokens does not fit the three-token match, so no
			// translation is returned.
			match.AlignmentData = new LiftAlignedSpanPairSet(4, 3);
			Assert.Null(repairer.AugmentFragmentTranslation(doc, match, false));
		}

		[Fact]
		public void FragmentTranslationsGetNestedTagPairsNested()
		{
			// Document "Press <b>big <i>Save</i></b> file"; the fragment from <b> on matched "big Save file" = "Datei gross speichern".
			Segment doc = Tokenized("en-US", new Text("Press "), new Tag(TagType.Start, "b", 1), new Text("big "), new Tag(TagType.Start, "i", 2), new Text("Save"),
				new Tag(TagType.End, "i", 2), new Tag(TagType.End, "b", 1), new Text(" file"));
			// The document tokens are Press, space, <b>, big, space, <i>, Save, </i>, </b>, space
			// and file, and the query covers the nine from index 2 on. The alignment maps big to
			// gross, Save to speichern and file to Datei, so b must wrap "gross speichern" and i
			// must wrap "speichern" inside it.
			LiftAlignedSpanPairSet alignment = new LiftAlignedSpanPairSet(5, 5);
			alignment.Add(new LiftAlignedSpanPair(0, 1, 2, 1));
			alignment.Add(new LiftAlignedSpanPair(2, 1, 4, 1));
			alignment.Add(new LiftAlignedSpanPair(4, 1, 0, 1));
			FragmentMatchDetails match = new FragmentMatchDetails
			{
				Source = Tokenized("en-US", new Text("big Save file")), Target = Tokenized("de-DE", new Text("Datei gross speichern")),
				QueryTokenIndex = 2, QueryTokenCount = 9, MatchTokenIndex = 0, MatchTokenCount = 5,
				TranslationTokenIndex = 0, TranslationTokenCount = 5, AlignmentData = alignment
			};
			List<Token> repaired = new TagRepairer(CultureInfo.GetCultureInfo("en-US"), CultureInfo.GetCultureInfo("de-DE")).AugmentFragmentTranslation(doc, match, false);
			Assert.Equal("Datei <1 id=b>gross <2 id=i>speichern</2></1>", string.Concat(repaired.Select(t => t.Text)));
		}

		[Fact]
		public void EchoSourceOffersTheSourceTokensThemselves()
		{
			ITranslationSource echo = new EchoTranslationSource();
			List<Token> tokens = Target.Tokens;
			// The echo source returns one proposal covering all five tokens, and its tokens are
			// equal in text to the input but are different instances.
			TranslationSourceProposal proposal = echo.GetTranslations(tokens, TranslationPurpose.Proposal, false).Single();
			Assert.Equal(new LiftSpan(0, 5), proposal.SourceTokenSpan);
			Assert.Equal(tokens.Select(t => t.Text), proposal.Translation.Select(t => t.Text));
			Assert.NotSame(tokens[0], proposal.Translation[0]);
			Assert.Equal(TranslationSourceType.Echo, echo.Details.Type);
		}
	}
}
