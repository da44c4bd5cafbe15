using Garletor.FileTypeSupport.Framework.Native;
using Garletor.TranslationStudio.Api.Common;
using Xunit;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// The translation environment's API (317) marks a translation as based on a rejected version, or as a newly
	/// inserted segment, in its origin's metadata.
	/// </summary>
	public class TranslationOriginUtilTests
	{
		[Fact]
		public void A_rejected_version_is_marked_without_its_match_and_a_new_segment_only_by_the_exact_value()
		{
			var origin = new TranslationOrigin { MatchPercent = 95 };
			origin.SetMetaData(TranslationOriginUtil.NewSegmentInsertedKey, "True");

			TranslationOriginUtil.SetRejectedVersion(origin);

			Assert.True(TranslationOriginUtil.IsFromRejectedVersion(origin));
			Assert.Equal(0, origin.MatchPercent);
			Assert.False(TranslationOriginUtil.IsNewSegmentInserted(origin));

			origin.MatchPercent = 80;
			TranslationOriginUtil.SetNewSegmentInserted(origin);
			Assert.True(TranslationOriginUtil.IsNewSegmentInserted(origin));
			Assert.Equal(80, origin.MatchPercent);
		}
	}
}
