using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Extensions
{
	/// <summary>
	/// Provides extension methods for ISegment.
	/// </summary>
	public static class ISegmentExtensions
    {
		/// <summary>
		/// Gets the text in the segment without any inline tags.
		/// </summary>		
		/// <returns>The text of the segment</returns>
		public static string AsSimpleText(this ISegment segment)
		{
			// A new visitor is made for each call. JustText returns only the text and leaves out
			// inline tags.
			var visitor = new SegmentTextVisitor();
			return visitor.GetText(segment, SegmentTextVisitor.DetailLevel.JustText);
		}
    }

}
