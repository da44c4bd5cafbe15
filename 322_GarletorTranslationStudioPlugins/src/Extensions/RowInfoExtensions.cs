using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Extensions
{
	internal static class RowInfoExtensions
	{
		/// <summary>
		/// The segment pair of the document's paragraph unit that the row's segment belongs to; null for a row that
		/// holds no segment.
		/// </summary>
		public static ISegmentPair GetSegmentPair(this IRowInfo row)
		{
			var segment = row.SegmentContainer?.Segment;
			if (segment?.ParentParagraphUnit == null || segment.Properties == null)
			{
				return null;
			}

			return segment.ParentParagraphUnit.GetSegmentPair(segment.Properties.Id);
		}
	}
}
