using System.Threading.Tasks;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Xunit;

namespace TranslationEnvironment.Tests
{
	/// <summary>
	/// The integration API's segment operations (329), as a plug-in measures how much a translation was changed: the
	/// edit distance of two segments over their tokens and the words of a segment.
	/// </summary>
	public class IntegrationApiTests
	{
		private static readonly DocumentItemFactory Factory = new DocumentItemFactory();

		private static ISegment Segment(string text)
		{
			var segment = Factory.CreateSegment(Factory.CreateSegmentPairProperties());
			segment.Add(Factory.CreateText(Factory.PropertiesFactory.CreateTextProperties(text)));
			return segment;
		}

		[Fact]
		public async Task ASegmentsEditDistanceCountsChangedWordsAndASmallChangeByItsCharacters()
		{
			var english = new CultureCode("en-US");
			var original = Segment("Open the red cover.");

			var changed = await SegmentOperations.GetEditDistanceAsync(original, Segment("Open the blue covers."), english, new EditDistanceComputeParams());
			var unadjusted = await SegmentOperations.GetEditDistanceAsync(original, Segment("Open the blue covers."), english, new EditDistanceComputeParams { ApplySmallChangeAdjustment = false });
			var same = await SegmentOperations.GetEditDistanceAsync(original, Segment("Open the red cover."), english, new EditDistanceComputeParams());

			// "red" to "blue" is a change; "cover" to "covers" one character of six.
			Assert.Equal(1 + 1.0 / 6, changed.Distance, 6);
			Assert.Equal(2, unadjusted.Distance);
			Assert.Equal(0, same.Distance);
			Assert.Equal(1, same.Score);

			Assert.Equal(4, (await SegmentOperations.GetWordCountAsync(original, english)).Words);
			Assert.Equal(0, (await SegmentOperations.GetWordCountAsync(null, english)).Words);
		}
	}
}
