using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia.Visitors
{
	internal partial class ReviewParagraphSegmentator
	{
		/// <summary>
		/// Whether the item at the index is text of white space only, such as the spaces a review document keeps
		/// between a segment mark and the segment's content.
		/// </summary>
		private static bool IsSpaceNode(IAbstractMarkupDataContainer parent, int index)
		{
			if (index < 0 || index >= parent.Count)
			{
				return false;
			}
			return parent[index] is IText text && string.IsNullOrWhiteSpace(text.Properties.Text);
		}
	}
}
