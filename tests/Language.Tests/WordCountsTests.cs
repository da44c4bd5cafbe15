/*
 * Tokenizes a segment in which a hyphenated word, a tag splitting a word, and a number give
 * several ways to count, then checks the counts with and without breaking at hyphens and tags, and
 * finally checks edit-distance scores, including two empty sequences.
 */
using System.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.EditDistance;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Xunit;

namespace Garletor.Language.Tests
{
	public class WordCountsTests
	{
		[Fact]
		public void WordsBreakAtHyphensAndTagsAsAskedAndPlaceablesAndTagsCountApart()
		{
			var segment = new Segment(CultureInfo.GetCultureInfo("en-US"));
			segment.Add("A well-known fact");
			segment.Add(new Tag(TagType.Start, "1", 1));
			segment.Add("s: 42 items");
			// The tokenizer keeps "well-known" whole, so only the word count breaks it.
			var tokens = new Tokenizer(new TokenizerSetup { TokenizerFlags = TokenizerFlags.NoFlags }).Tokenize(segment);

			var counts = new WordCounts(tokens);
			// The expected order is segments, words, characters, tags, placeables: 1, 7, 24, 1, 1
			// under the default breaking.
			Assert.Equal(new[] { 1, 7, 24, 1, 1 }, new[] { counts.Segments, counts.Words, counts.Characters, counts.Tags, counts.Placeables });

			// Not breaking on hyphens nor tags: "well-known" and "fact<tag>s" are one word each.
			Assert.Equal(5, new WordCounts(tokens, false, true, false, false).Words);
		}

		[Fact]
		public void EditDistanceScoresTheShareOfTheLongerSequenceLeftUnchanged()
		{
			// Arguments 4, 3, 1 score 0.75, while 1, 2, 5 drop to 0.0.
			Assert.Equal(0.75, new EditDistance(4, 3, 1).Score);
			Assert.Equal(0.0, new EditDistance(1, 2, 5).Score);
			// With all arguments zero the score is 1.0 rather than a division by zero.
			Assert.Equal(1.0, new EditDistance(0, 0, 0).Score);
		}
	}
}
