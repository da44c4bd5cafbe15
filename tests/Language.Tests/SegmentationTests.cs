/*
 * Runs the segmentor over bilingual paragraph units and checks the bracketed, numbered segments it
 * writes. Start creates a segmentor, initializes it with the document's languages and sets its
 * file properties before any paragraph is processed. Segment wraps a source and a target paragraph
 * into a unit and processes it in place. Segment numbers continue across the paragraphs handled by
 * one segmentor, so every case that expects numbering from 1 starts a new one.
 */
using System.Collections.Generic;
using Garletor.Core.LanguageProcessing.Segmentation;
using Garletor.Language.Tests.Bilingual;
using Garletor.LanguagePlatform.Core.Resources;
using Xunit;

namespace Garletor.Language.Tests
{
	public class SegmentationTests
	{
		/// <summary>
		/// The resources may be null, in which case the segmentor has no word lists, as the last
		/// case of the second test shows.
		/// </summary>
		private static Segmentor Start(Settings settings, string sourceLanguage, string targetLanguage, IResourceDataAccessor resources = null)
		{
			Segmentor segmentor = new Segmentor(settings, resources) { ItemFactory = new ItemFactory() };
			segmentor.Initialize(new Documents { SourceLanguage = new Core.Globalization.Language(sourceLanguage), TargetLanguage = new Core.Globalization.Language(targetLanguage) });
			segmentor.SetFileProperties(null);
			return segmentor;
		}

		private static Unit Segment(Segmentor segmentor, Paragraph source, Paragraph target)
		{
			Unit unit = new Unit(source, target);
			segmentor.ProcessParagraphUnit(unit);
			return unit;
		}

		[Fact]
		public void ParagraphsAreSplitIntoSentencesWithEmptyTargets()
		{
			WordLists english = new WordLists("en-US", new Dictionary<LanguageResourceType, string[]> { [LanguageResourceType.Abbreviations] = new[] { "Dr." } });
			Segmentor segmentor = Start(new Settings(), "en-US", "de-DE", english);

			// "Dr." is a listed abbreviation, so it does not end a sentence, and neither does
			// "e.g." before a lower-case word. Whitespace between sentences stays outside the
			// brackets, and the empty target gets one empty segment for each source segment.
			Unit unit = Segment(segmentor, new Paragraph("Hello world. This is Dr. Smith's car! e.g. this stays.", "  Last one?"), new Paragraph());

			Assert.Equal("[1:Hello world.] [2:This is Dr. Smith's car! e.g. this stays.]  [3:Last one?]", unit.Source.ToString());
			Assert.Equal("[1:] [2:]  [3:]", unit.Target.ToString());
		}

		[Fact]
		public void EachLanguageEndsSentencesByItsOwnRules()
		{
			WordLists german = new WordLists("de-DE", new Dictionary<LanguageResourceType, string[]> { [LanguageResourceType.OrdinalFollowers] = new[] { "oktober" } });
			// "3." before a word from the ordinal followers list does not end a sentence, nor does
			// "z. B.". Japanese is split after "。" with no space, and Thai is split at the space.
			Assert.Equal("[1:Am 3. Oktober kam er, z. B. mit Hund.] [2:Dann ging er.]",
				Segment(Start(new Settings(), "de-DE", "en-US", german), new Paragraph("Am 3. Oktober kam er, z. B. mit Hund. Dann ging er."), new Paragraph()).Source.ToString());
			Assert.Equal("[1:今日は晴れ。][2:明日は雨。]", Segment(Start(new Settings(), "ja-JP", "en-US"), new Paragraph("今日は晴れ。明日は雨。"), new Paragraph()).Source.ToString());
			Assert.Equal("[1:สวัสดี] [2:ครับ]", Segment(Start(new Settings(), "th-TH", "en-US"), new Paragraph("สวัสดี ครับ"), new Paragraph()).Source.ToString());
			// No word lists: a full stop before a capital ends the sentence.
			Assert.Equal("[1:See Dr.] [2:Smith.]", Segment(Start(new Settings(), "en-US", "de-DE"), new Paragraph("See Dr. Smith."), new Paragraph()).Source.ToString());
		}

		[Fact]
		public void TargetsFollowTheSettings()
		{
			// CopySource fills each target segment with a copy of its source segment.
			Segmentor copying = Start(new Settings { TargetSegmentCreationMode = TargetSegmentCreationMode.CopySource }, "en-US", "de-DE");
			Unit first = Segment(copying, new Paragraph("One. Two."), new Paragraph());
			Assert.Equal("[1:One.] [2:Two.]", first.Target.ToString());
			// A segmented paragraph stays as it is; the next one is numbered on.
			copying.ProcessParagraphUnit(first);
			Assert.Equal("[1:One.] [2:Two.]", first.Source.ToString());
			Assert.Equal("[3:Three.]", Segment(copying, new Paragraph("Three."), new Paragraph()).Source.ToString());

			// A target with text is split by its own rules; different counts make one segment a side.
			Unit same = Segment(Start(new Settings(), "en-US", "de-DE"), new Paragraph("One. Two."), new Paragraph("Eins. Zwei."));
			Assert.Equal("[1:Eins.] [2:Zwei.]", same.Target.ToString());
			Unit different = Segment(Start(new Settings(), "en-US", "de-DE"), new Paragraph("One. Two."), new Paragraph("Eins und zwei."));
			Assert.Equal("[1:One. Two.]", different.Source.ToString());
			Assert.Equal("[1:Eins und zwei.]", different.Target.ToString());

			// With DontSegmentIfTargetExists and a non-empty target, the source is left without
			// any segment brackets.
			Unit kept = Segment(Start(new Settings { DontSegmentIfTargetExists = true }, "en-US", "de-DE"), new Paragraph("One. Two."), new Paragraph("Eins. Zwei."));
			Assert.Equal("One. Two.", kept.Source.ToString());
		}
	}
}
